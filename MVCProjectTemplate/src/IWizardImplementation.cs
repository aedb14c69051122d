/*
 * Drives a Visual Studio project template wizard that turns a chosen set of products into an
 * ASP.NET MVC project with references, Web.config entries, optional samples and NuGet packages.
 * RunStarted runs first. It reads the template's replacement tokens and the choices made through
 * ProjectConfigurator, fills the static and instance fields (products, isRazor, _mvcVersion, theme
 * and combine settings), and adds its own tokens for the template files. ProjectFinishedGenerating
 * stores the generated project in the static wizardproject, which RunFinished and its helpers
 * depend on. RunFinished loads the product XML and calls SearchAssembly for the common and
 * selected entries to fill the assembly and config-fragment lists. It then asks about missing
 * assemblies, adds references, merges the fragments through AddEntriesinWebConfig, and finishes
 * with samples, packages and a save.
 */
using EnvDTE;

using EnvDTE80;

using Microsoft.VisualStudio.OLE.Interop;

using Microsoft.VisualStudio.Shell;

using Microsoft.VisualStudio.Shell.Interop;

using Microsoft.VisualStudio.TemplateWizard;

using System;

using System.Collections.Generic;

using System.Collections.ObjectModel;

using System.Diagnostics;

using System.IO;

using System.Linq;

using System.Reflection;

using System.Runtime.InteropServices;

using System.Text.RegularExpressions;

using System.Windows;

using System.Xml.Linq;

using VSLangProj;



using MVCProjectWiardBase;



namespace MVCProjectTemplate

{

    public partial class IWizardImplementation : IWizard

    {

        //Declaration of Variables

        String sProject;

        /// <summary>
        /// Holds the underscore-joined product selection returned by
        /// ProjectConfigurator.GetSelectedProducts, or "CloseApp". RunFinished and
        /// ShouldAddProjectItem both treat "CloseApp" as a cancelled wizard.
        /// </summary>
        public static String customMessage;

        bool bProAdd = true;

        /// <summary>
        /// Path of the product XML that RunFinished loads; the file is chosen by target platform
        /// and MVC version.
        /// </summary>
        String sXmlPath;

        String rxmlPath;

        /// <summary>
        /// customMessage split at '_' with empty entries dropped, so "Grid_Chart" gives ["Grid",
        /// "Chart"]. SearchAssembly, DesktopMasterReplacement and the pure-project checks all read
        /// this array.
        /// </summary>
        public static String[] products;



        /// <summary>
        /// Full path of the generated project's Web.config. RunFinished sets it before
        /// AddEntriesinWebConfig loads and saves that file.
        /// </summary>
        String configPath;

        /// <summary>
        /// Path of the configuration file inside the Views folder, set by FindRazorWebConfig and
        /// used only for Razor projects.
        /// </summary>
        String sViewConfig;



        private DTE2 dte;

        /// <summary>
        /// Script combine setting from ProjectConfigurator, written into the template through the
        /// $sDeskScriptCombine$ token.
        /// </summary>
        public static String sScriptCombine;

        /// <summary>
        /// Style combine setting from ProjectConfigurator, written into the template through the
        /// $sDeskStyleCombine$ token.
        /// </summary>
        public static String sStyleCombine;

        /// <summary>
        /// Desktop theme from ProjectConfigurator; RunStarted replaces an empty or null value with
        /// "None" before it becomes the $DeskTheme$ token.
        /// </summary>
        public static String DeskTheme;

        public static String MobTheme;

        /// <summary>
        /// True when the first custom template parameter contains "Rzr". It sets ViewEngineId to 1
        /// (otherwise 2) and turns on the namespace update of the Views configuration.
        /// </summary>
        public static bool isRazor;



        /// <summary>
        /// Template token that NugetFolderPathReplacement maps to one of the two package folder
        /// paths below.
        /// </summary>
        private string _packageFolderCode = "$pkgFolder$";

        /// <summary>
        /// Used when the project folder holds the packages folder directly.
        /// </summary>
        private string _packageInnerFolder = "packages\\";

        /// <summary>
        /// Used when the packages folder sits one level above the project folder.
        /// </summary>
        private string _packageOuterFolder = "..\\packages\\";



        /// <summary>
        /// Destination directory from $destinationdirectory$; sample files are written under it.
        /// </summary>
        private string _projectPath = string.Empty;

        /// <summary>
        /// Set from the destination or solution directory depending on the install path; for the
        /// "10.0" case a doubled project folder is collapsed.
        /// </summary>
        private string _solutionPath = string.Empty;

        private string _installPath = string.Empty;



        /// <summary>
        /// Value of $safeprojectname$, used as a regex pattern to count its occurrences in the
        /// destination path.
        /// </summary>
        private string prjName = string.Empty;



        /// <summary>
        /// Names of assemblies that could not be located. The Contains checks before each Add keep
        /// it free of duplicates, and a later successful lookup removes a name. It persists across
        /// SearchAssembly calls, so it also prunes Web.config fragments of products handled later.
        /// </summary>
        List<string> _missingAssemblies = new List<string>();

        /// <summary>
        /// One of "MVC3", "MVC4" or "MVC5", derived from the first custom template parameter in
        /// RunStarted.
        /// </summary>
        public static string _mvcVersion;

        List<XElement> _unwantedOlapServiceElemnts = new List<XElement>();

        CommonValidations _commonValidation = new CommonValidations();

        /// <summary>
        /// Reference strings passed in order to VSProject.References.Add. An entry can be a full
        /// display name, a bare assembly name or a full .dll path, depending on the branch in
        /// SearchAssembly that added it.
        /// </summary>
        List<string> _assemblies = new List<string>();

        /// <summary>
        /// Set by ProjectFinishedGenerating; RunFinished, FindRazorWebConfig and CreateSamples all
        /// require it to be non-null.
        /// </summary>
        public static EnvDTE.Project wizardproject;

        ProjectWizardBase _projectWizardBase = new ProjectWizardBase();

        ScriptReference _scriptReference = new ScriptReference();

        Dictionary<string, List<string>> _productFeatures;



        string _assemblyLocation = string.Empty;



        /// <summary>
        /// Each config-fragment list gets one entry per SearchAssembly call. An entry is null when
        /// the product XML lacks that element, because XElement.Element returns null for a missing
        /// child.
        /// </summary>
        private List<XElement> _elementhttpHandlers = new List<XElement>();

        private List<XElement> _elementHandlers = new List<XElement>();

        private List<XElement> _elementAssemblies = new List<XElement>();

        private List<XElement> _elementNamespaces = new List<XElement>();

        private List<XElement> _elementConnectionStrings = new List<XElement>();



        /// <summary>
        /// Names of products whose entry has the attribute productgroup="Tools"; filled in
        /// RunFinished.
        /// </summary>
        List<string> _uniqControls = new List<string>();

        /// <summary>
        /// Names of the two products matched by name in RunFinished; used with _toolsControls to
        /// decide whether the "Common" entry is skipped.
        /// </summary>
        List<string> _toolsControls = new List<string>();



        /// <summary>
        /// Created empty in RunStarted.
        /// </summary>
        public ObservableCollection<Product> ProductDetails { get; set; }

        public ObservableCollection<MVCVersion> MVCVersions { get; set; }

        public ObservableCollection<MVCLanguage> MVCLanguages { get; set; }

        /// <summary>
        /// 1 for Razor, 2 otherwise; passed to AddFilesInViews.
        /// </summary>
        public int ViewEngineId { get; set; }



        private MVCProjectVersions _mvcVersions;



        /// <summary>
        /// Starts as an empty dictionary in RunStarted. CreateSamples replaces it with the selected
        /// products mapped to their selected features and checks its keys for "Layout" and
        /// "ReportViewer".
        /// </summary>
        public Dictionary<string, List<string>> ProductFeatures

        {

            get { return _productFeatures; }

            set { _productFeatures = value; }

        }

        #region IWizard Implementation

        /// <summary>
        /// Required by IWizard; no work is done before files open.
        /// </summary>
        public void BeforeOpeningFile(ProjectItem projectItem)

        {

        }



        /// <summary>
        /// Required by IWizard; no per-item work is done.
        /// </summary>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)

        {

        }



        /// <summary>
        /// Keeps the generated project for RunFinished. A null argument leaves any earlier value in
        /// place.
        /// </summary>
        public void ProjectFinishedGenerating(Project project)

        {

            if (project != null)

                wizardproject = project;



        }



        /// <summary>
        /// Scans the project's top-level items for the "Views" folder and takes the FullPath of the
        /// item at index 5 inside it. The result therefore depends on the order of items that the
        /// template places in that folder.
        /// </summary>
        private void FindRazorWebConfig()

        {

            foreach (ProjectItem item in wizardproject.ProjectItems)

            {

                if (item.Name == "Views")

                {

                    ProjectItem itemViewsFolder = item.ProjectItems.Item(5);

                    sViewConfig = (string)(itemViewsFolder.Properties.Item("FullPath").Value);

                }

            }

        }



        /// <summary>
        /// Returns 1 when the selection is exactly DocIO, 2 when it is exactly OlapGrid, 3 when it
        /// is exactly those two, and 0 for anything else, e.g. ["DocIO", "Grid"] gives 0.
        /// </summary>
        private int FindProduct()

        {

            if (products.Contains("DocIO") && products.Length == 1)

                return 1;

            if (products.Contains("OlapGrid") && products.Length == 1)

                return 2;

            if (products.Contains("DocIO") && products.Contains("OlapGrid") && products.Length == 2)

                return 3;

            return 0;



        }



        /// <summary>
        /// Looks up an assembly through GacApi.CreateAssemblyCache and the cache's
        /// QueryAssemblyInfo, and returns the path buffer that the query fills. A failing HRESULT
        /// from either call is raised with Marshal.ThrowExceptionForHR, so the method returns only
        /// after both calls succeed.
        /// </summary>
        public static String QueryAssemblyInfo(String assemblyName)

        {

            // The buffer size is set before the call so the cache knows how many characters it may
            // write.
            var aInfo = new AssemblyInfo() { cchBuf = 512 };

            // Pre-allocates the path string to the buffer size so the native call has room to
            // write into it.
            aInfo.currentAssemblyPath = new String('\0', aInfo.cchBuf);

            IAssemblyCache ac;

            IntPtr result = GacApi.CreateAssemblyCache(out ac, 0);



            // A zero HRESULT means success, so only then is the query made.
            if (result == IntPtr.Zero)

            {

                result = ac.QueryAssemblyInfo(1, assemblyName, ref aInfo);

                if (result != IntPtr.Zero)

                {

                    Marshal.ThrowExceptionForHR(result.ToInt32());

                }

            }

            else

            {

                Marshal.ThrowExceptionForHR(result.ToInt32());

            }

            return aInfo.currentAssemblyPath;

        }



        private string GetVersion(XElement xElement)

        {

            IEnumerable<XElement> xElements = xElement.Elements("Product").Where(el => (string)el.Attribute("name") == "Common");

            XElement first = xElements.First();

            IEnumerable<XElement> references = first.Element("References").Elements();

            string sVersion = string.Empty;



            foreach (XElement x in references)

            {

                string sFirst = x.Value.Split(',')[1];

                sVersion = sFirst.Split('=')[1];

                break;

            }

            return sVersion;



        }

        /// <summary>
        /// Copied from ProjectConfigurator for each reference in SearchAssembly and passed to the
        /// install-location lookup.
        /// </summary>
        TargetPlatform _targetPlatform; 

        /// <summary>
        /// Mapped from the framework string in RunStarted.
        /// </summary>
        TargetFramework _targetFramework;

        /// <summary>
        /// Gac when ProjectConfigurator.assembliesFromGac is set, otherwise InstalledLocation. It
        /// picks the lookup branch in SearchAssembly and the label in the missing-assemblies
        /// dialog.
        /// </summary>
        AssembliesFrom _assembliesFrom;

        MVCProjectVersions _projectMVCVersion;

        MVCProjectLanguage _targetLanguage;

        ProjectVSVersion _targetVisualStudio;

        /// <summary>
        /// MVC4 gives 1, MVC5 gives 2, anything else 3.
        /// </summary>
        int _mvcLanguageID;

        /// <summary>
        /// VB gives 1, any other language 2.
        /// </summary>
        int _languageID;

        /// <summary>
        /// False only when the user declines the missing-assemblies dialog, which stops RunFinished
        /// before references are added.
        /// </summary>
        bool _isContinue;

        bool _isPureUniqProject;

        /// <summary>
        /// Both flags are set in RunFinished; when either is true the "Common" entry is not
        /// searched.
        /// </summary>
        bool _isPureToolsProject;
        /// <summary>

        /// Thsi function will cover framework XML Tag Details

        /// </summary>

        /// <param name="prod"></param>

        /// <param name="xElement"></param>

        private void SearchAssembly(string prod, XElement xElement)

        {

            // Takes the first Product entry with this name. First throws when there is none, and
            // the exception reaches RunFinished's catch.
            IEnumerable<XElement> products = xElement.Elements("Product").Where(el => (string)el.Attribute("name") == prod);



            XElement element = products.First();

            // Version strings are swapped in the serialized XML before it is re-parsed, so every
            // attribute and text node of the entry gets the new versions. The version values come
            // from _projectWizardBase after RunFinished calls GetAssemblyVersion.
            string elmt = element.ToString();

            
            if (ProjectConfigurator.targetPlatform == TargetPlatform.JS)
            {                                
                // For the JS platform, MVC4 and MVC5 swap the default MVC version for the selected
                // one, while MVC3 leaves the text unchanged.
                elmt = _mvcVersion.Equals("MVC4") ? elmt.Replace(_projectWizardBase.mvcDefaultVersion, _projectWizardBase.mvcVersion) :
                                                    _mvcVersion.Equals("MVC5") ? elmt.Replace(_projectWizardBase.mvcDefaultVersion, _projectWizardBase.mvcVersion) :
                                                    elmt;
                // MVC5 also swaps the default base version.
                elmt = _mvcVersion.Equals("MVC5") ? elmt.Replace(_projectWizardBase.baseDefaultVersion, _projectWizardBase.baseVersion) : elmt;
            }
            else
            {
                // For other platforms, every MVC version except MVC5 swaps the classic base
                // version for the current one.
                elmt = _mvcVersion.Equals("MVC5") ? elmt : elmt.Replace(_projectWizardBase.baseClassicVersion, _projectWizardBase.baseVersion);
            }

            element = XElement.Parse(elmt);

            // Kept so the add entries of missing assemblies can be pruned from it after the
            // reference loop.
            XElement assemblyElement = element.Element("assemblies");

            string installPath = string.Empty;

            XElement namespaceElement1 = element.Element("namespaces");

            // Fragments are stored as found, possibly null, and merged later by
            // AddEntriesinWebConfig.
            _elementNamespaces.Add(namespaceElement1);

            XElement accessHandlerElement = element.Element("httpHandlers");

            _elementhttpHandlers.Add(accessHandlerElement);

            XElement accessPageElement = element.Element("handlers");

            _elementHandlers.Add(accessPageElement);

            XElement connectionstringsElement = element.Element("connectionstrings");

            _elementConnectionStrings.Add(connectionstringsElement);



            // A product without a References element contributes only its config fragments.
            if (element.Element("References") != null)

            {

                IEnumerable<XElement> references = element.Element("References").Elements();



                foreach (XElement el in references)

                {

                    // Declared outside the try so the catch block can record the name of the
                    // reference that failed.
                    var sAssemblyName = string.Empty;
                    var sVersion = string.Empty;
                    try
                    {

                        sAssemblyName = el.Value.Split(',')[0];

                        // A version is parsed only for names passing this prefix check; for other
                        // names sVersion stays empty.
                        if (sAssemblyName.Contains("Syncfusion"))

                        {

                            string sAssemblyVer = el.Value.Split(',')[1];

                            sVersion = sAssemblyVer.Split('=')[1];

                        }



                        _targetPlatform = ProjectConfigurator.targetPlatform;

                        if (ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                        {
                            string sValue = el.Value;

                            // AdomdClient is taken from a resources folder under the build install
                            // location and is added only when that .dll file exists. It is never
                            // put on the missing list.
                            if (sAssemblyName.Contains("AdomdClient"))
                            {
                                var sAssemblyPath = _projectWizardBase.GetBuildInstalledLocation() + "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Assemblies\\" + sAssemblyName + ".dll";

                                if (File.Exists(sAssemblyPath))

                                    _assemblies.Add(sAssemblyPath);
                            }
                            else
                            {
                                if (sAssemblyName.Contains("Mvc"))
                                {
                                    // Every MVC version except MVC3 gets the selected MVC version
                                    // written into the reference text.
                                    sValue = _mvcVersion.Equals("MVC3") ? sValue : sValue.Replace(_projectWizardBase.mvcDefaultVersion, _projectWizardBase.mvcVersion);
                                }
                                else
                                {
                                    // For non-MVC references, only MVC5 swaps in the current base
                                    // version.
                                    sValue = _mvcVersion.Equals("MVC5") ? sValue.Replace(_projectWizardBase.baseDefaultVersion, _projectWizardBase.baseVersion) : sValue;
                                }
                                switch (_assembliesFrom)
                                {
                                    case AssembliesFrom.Gac:
                                        // In the GAC case, prefixed assemblies are added by their
                                        // rewritten display name only when AssemblyExist finds
                                        // them. Any other name is added as a bare name without a
                                        // check.
                                        if (sAssemblyName.Contains("Syncfusion"))
                                        {
                                            if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, string.Empty, (int)AssembliesFrom.Gac, sValue))
                                                _assemblies.Add(sValue);
                                            else if (!_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Add(sAssemblyName);
                                        }
                                        else
                                        {
                                            _assemblies.Add(sAssemblyName);
                                            if (_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Remove(sAssemblyName);
                                        }
                                        break;
                                    case AssembliesFrom.InstalledLocation:

                                        CommonObjects commonObjects = new CommonObjects();

                                        // Both install folders are resolved for the parsed
                                        // version, the framework, the MVC version and the
                                        // platform.
                                        installPath = commonObjects.GetBaseAssembliesInstallLocation(sVersion, _targetFramework, _projectMVCVersion, _targetPlatform);
                                        string mvcAssemblyLocation = commonObjects.GetMVCAssembliesInstallLocation(sVersion, _projectMVCVersion);

                                        // Prefixed MVC assemblies are checked in the MVC folder;
                                        // when found, the full .dll path is added.
                                        if (sAssemblyName.Contains("Syncfusion") && sAssemblyName.ToLower().Contains("mvc"))
                                        {
                                            string sMvcDllName = mvcAssemblyLocation + sAssemblyName + ".dll";
                                            
                                            if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, mvcAssemblyLocation, (int)AssembliesFrom.InstalledLocation, sValue))
                                            {
                                                _assemblies.Add(sMvcDllName);
                                                if (_missingAssemblies.Contains(sAssemblyName))
                                                    _missingAssemblies.Remove(sAssemblyName);
                                            }
                                            else if (!_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Add(sAssemblyName);
                                        }
                                        else if (sAssemblyName.Contains("Syncfusion") && (sAssemblyName.ToLower().Contains("base") || sAssemblyName.ToLower().Contains("wpf") || sAssemblyName.ToLower().Contains("core") || sAssemblyName.ToLower().Contains("ej")))
                                        {
                                            // Prefixed base-style assemblies are checked only by
                                            // File.Exists in the base install folder.
                                            string sBaseDllName = installPath + sAssemblyName + ".dll";

                                            if (File.Exists(sBaseDllName))
                                            {
                                                _assemblies.Add(sBaseDllName);
                                                if (_missingAssemblies.Contains(sAssemblyName))
                                                    _missingAssemblies.Remove(sAssemblyName);
                                            }
                                            else if (!_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Add(sAssemblyName);
                                        }
                                        else
                                        {
                                            // Any other reference is added with its full text from
                                            // the XML.
                                            _assemblies.Add(el.Value);
                                            if (_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Remove(sAssemblyName);
                                        }
                                        break;
                                }  
                            }

                        }
                    

                       else 
                            if(ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET)
                        {
                            string sValue = el.Value;
                            if (!sAssemblyName.Contains("Mvc"))
                            {
                                // For ASPNET, only non-Mvc references have the classic base
                                // version swapped, and not for MVC5.
                                sValue = _mvcVersion.Equals("MVC5") ? sValue : sValue.Replace(_projectWizardBase.baseClassicVersion, _projectWizardBase.baseVersion);
                            }

                            switch (_assembliesFrom)
                            {
                                case AssembliesFrom.Gac:
                                    if (sAssemblyName.Contains("Syncfusion"))
                                    {
                                        if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, string.Empty, (int)AssembliesFrom.Gac, sValue))
                                        {
                                            _assemblies.Add(sValue);
                                            if (_missingAssemblies.Contains(sAssemblyName))
                                                _missingAssemblies.Remove(sAssemblyName);
                                        }
                                        else if (!_missingAssemblies.Contains(sAssemblyName))
                                            _missingAssemblies.Add(sAssemblyName);
                                    }
                                    else
                                    {
                                        // Non-prefixed references are added only when
                                        // AssemblyExist finds them, but they are cleared from the
                                        // missing list either way.
                                        if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, string.Empty, (int)AssembliesFrom.Gac, el.Value))
                                        {
                                            _assemblies.Add(el.Value);
                                        }
                                        if (_missingAssemblies.Contains(sAssemblyName))
                                            _missingAssemblies.Remove(sAssemblyName);
                                    }
                                        break;
                                case AssembliesFrom.InstalledLocation:

                                    CommonObjects commonObjects = new CommonObjects();
                                    installPath = commonObjects.GetBaseAssembliesInstallLocation(sVersion, _targetFramework, _projectMVCVersion, _targetPlatform);

                                    string mvcAssemblyLocation = commonObjects.GetMVCAssembliesInstallLocation(sVersion, _projectMVCVersion);

                                    // The folder is chosen by a case-insensitive "mvc" in the
                                    // name, e.g. "Lib.Mvc5" gives mvcAssemblyLocation +
                                    // "Lib.Mvc5.dll" and "Lib.Base" gives installPath +
                                    // "Lib.Base.dll".
                                    string path = sAssemblyName.ToLower().Contains("mvc") ? mvcAssemblyLocation + sAssemblyName + ".dll" : installPath + sAssemblyName + ".dll";
                                    string assemblyFolder = sAssemblyName.ToLower().Contains("mvc") ? mvcAssemblyLocation : installPath;

                                    if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, assemblyFolder, (int)AssembliesFrom.InstalledLocation, sValue))
                                    {
                                        _assemblies.Add(path);
                                        if (_missingAssemblies.Contains(sAssemblyName))
                                            _missingAssemblies.Remove(sAssemblyName);
                                    }
                                    else if (!_missingAssemblies.Contains(sAssemblyName))
                                        _missingAssemblies.Add(sAssemblyName);
                                    break;
                            }                          
                        }
                        else
                        {                            

                            // For any other platform, prefixed base-style names are checked in
                            // installPath; all others are checked in the GAC by their full text.
                            if (sAssemblyName.Contains("Syncfusion") && (sAssemblyName.ToLower().Contains("base") || sAssemblyName.ToLower().Contains("wpf") || sAssemblyName.ToLower().Contains("core") || sAssemblyName.ToLower().Contains("ej")))
                            {
                                string sBaseDllName = installPath + sAssemblyName + ".dll";

                                if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, installPath, (int)AssembliesFrom.InstalledLocation, string.Empty))
                                {
                                    _assemblies.Add(sBaseDllName);
                                    if (_missingAssemblies.Contains(sAssemblyName))
                                        _missingAssemblies.Remove(sAssemblyName);
                                }
                                else if (!_missingAssemblies.Contains(sAssemblyName))
                                    _missingAssemblies.Add(sAssemblyName);
                            }

                            else
                            {
                                if (_commonValidation.AssemblyExist(sAssemblyName, sVersion, string.Empty, (int)AssembliesFrom.Gac, el.Value))
                                {
                                    _assemblies.Add(el.Value);
                                }
                                if (_missingAssemblies.Contains(sAssemblyName))
                                    _missingAssemblies.Remove(sAssemblyName);
                            }
                        }         
                       
                    }

                    catch (Exception exp)

                    {

                        // Any failure while handling a reference marks it missing, except a
                        // failure whose message says the reference already exists in the project.
                        if (!exp.Message.Contains("already exists in the project.") && !_missingAssemblies.Contains(sAssemblyName))

                            _missingAssemblies.Add(sAssemblyName);

                    }
                }

            }

            // Removes, for each missing name, every add element whose serialized text contains
            // that name followed by a comma. For example, missing "Lib.Grid" removes <add
            // assembly="Lib.Grid, Version=..."/>, so Web.config does not list assemblies that were
            // not referenced.
            if (assemblyElement != null)

            {

                foreach (string add in _missingAssemblies)

                {

                    // The descendants are re-read for each name so elements removed in earlier
                    // passes are not visited again.
                    var xad = assemblyElement.Descendants("add").ToList();



                    foreach (XElement xEln in xad)

                    {

                        var display = xEln.ToString();

                        if (display.Contains(add + ","))

                            xEln.Remove();



                    }

                }

            }

            // Added even when null, matching the other fragment lists.
            _elementAssemblies.Add(assemblyElement);



        }
        #endregion

        

       



        /// <summary>
        /// Loads Web.config, merges every collected fragment into its matching section through
        /// Addhandlers and saves the file. Any exception is shown in a message box instead of being
        /// thrown. For Razor projects the Views configuration is saved first, so a later failure
        /// leaves that file changed while Web.config stays unsaved.
        /// </summary>
        private void AddEntriesinWebConfig()

        {

            try

            {

                XElement xElement1 = XElement.Load(configPath);

                #region MVC

                    if (isRazor)
                    {

                        // FindRazorWebConfig must set sViewConfig before that file can be loaded.
                        FindRazorWebConfig();

                        XElement xElement = XElement.Load(sViewConfig);

                        // A missing element on this path throws NullReferenceException, which the
                        // catch below reports.
                        XElement rNamespaceElement = xElement.Element("system.web.webPages.razor").Element("pages").Element("namespaces");

                        foreach (var el in _elementNamespaces)

                            _projectWizardBase.Addhandlers(rNamespaceElement, el, "namespace");

                        xElement.Save(sViewConfig);

                    }



                    // Only the assemblies section is created when absent; the other sections are
                    // used as found.
                    XElement assemblyElement1 = xElement1.Element("system.web").Element("compilation").Element("assemblies");

                    XElement namespaceElement = xElement1.Element("system.web").Element("pages").Element("namespaces");

                    XElement accessHandlerElement = xElement1.Element("system.web").Element("httpHandlers");

                    XElement accessPageElement = xElement1.Element("system.webServer").Element("handlers");

                    XElement connectionstringsElement = xElement1.Element("connectionStrings");



                    if (assemblyElement1 == null)

                    {

                        // Creates an empty assemblies element under compilation and reads it back,
                        // so the merge loop has a target.
                        xElement1.Element("system.web").Element("compilation").Add(new XElement("assemblies"));

                        assemblyElement1 = xElement1.Element("system.web").Element("compilation").Element("assemblies");



                    }



                    // The third argument passed to Addhandlers differs per section: "assembly",
                    // "namespace", "type" or "add".
                    foreach (var el in _elementAssemblies)

                        _projectWizardBase.Addhandlers(assemblyElement1, el, "assembly");



                    foreach (var el in _elementNamespaces)

                        _projectWizardBase.Addhandlers(namespaceElement, el, "namespace");



                    foreach (var el in _elementhttpHandlers)

                        _projectWizardBase.Addhandlers(accessHandlerElement, el, "type");



                    foreach (var el in _elementHandlers)

                        _projectWizardBase.Addhandlers(accessPageElement, el, "type");

                    foreach (var el in _elementConnectionStrings)

                        _projectWizardBase.Addhandlers(connectionstringsElement, el, "add");



                    // Writes Web.config only after all sections have been merged.
                    xElement1.Save(configPath);

                #endregion MVC

            }

            catch (Exception ex)

            {

                MessageBox.Show(ex.Message);

            }

        }


    

        /// <summary>
        /// Runs before any project item is generated. Every exception is caught and shown, so a
        /// failure here does not stop the wizard; RunFinished then works with whatever fields were
        /// set.
        /// </summary>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)

        {

            try

            {

                dte = automationObject as DTE2;

                // Kept for the NuGet installation calls in RunFinished and CreateSamples.
                _nugetServices = new ServiceProvider(automationObject as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);



                _projectPath = replacementsDictionary["$destinationdirectory$"];

                _installPath = replacementsDictionary["$installpath$"];

                // The framework chosen in ProjectConfigurator overwrites the template's
                // $targetframeworkversion$ token.
                string version = ProjectConfigurator.targetFramework;
                replacementsDictionary["$targetframeworkversion$"] = version;

                // "4.5.1" or "4.5.2" match the regex and map to net451. Any version not matched
                // earlier, such as "4.6.1", falls through to net46.
                _targetFramework = version.Equals("3.0") ? TargetFramework.net30 :
                                   version.Equals("3.5") ? TargetFramework.net35 :
                                   version.Equals("4.0") ? TargetFramework.net40 :
                                   version.Equals("4.5") ? TargetFramework.net45 :
                                   Regex.IsMatch(version, "4.5.[\\d]") ? TargetFramework.net451 :
                                   TargetFramework.net46;

                prjName = replacementsDictionary["$safeprojectname$"];                

                // The project name is counted as a regex pattern. With "C:\src\Shop\Shop" and name
                // "Shop" the count is 2, which selects the outer packages path below.
                int count = Regex.Matches(_projectPath, prjName).Count;

                ProductDetails = new ObservableCollection<Product>();

                ProductFeatures = new Dictionary<string, List<string>>();

                // The template's first custom parameter carries the view engine and MVC version; a
                // value without "Mvc3" or "Mvc4" is treated as MVC5.
                isRazor = customParams[0].ToString().Contains("Rzr") ? true : false;

                _mvcVersion = customParams[0].ToString().Contains("Mvc3") ? "MVC3" : customParams[0].ToString().Contains("Mvc4") ? "MVC4" : "MVC5";

                // Install paths containing "10.0" take the solution path from the destination
                // directory; all others use $solutiondirectory$.
                if (_installPath.Contains("10.0"))

                {

                    _solutionPath = replacementsDictionary["$destinationdirectory$"];

                }

                else

                {

                    _solutionPath = replacementsDictionary["$solutiondirectory$"];

                }



                sProject = customParams[0].ToString();

                customMessage = ProjectConfigurator.GetSelectedProducts();

                // Everything below is skipped for "CloseApp", leaving products unset and the
                // template tokens unadded.
                if (!customMessage.Equals("CloseApp"))

                {

                    MVCVersions = _projectWizardBase.GetMVCVersion();

                    MVCLanguages = _projectWizardBase.GetMVCLanguage();

                    ViewEngineId = isRazor ? 1 : 2;

                    products = customMessage.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                    sScriptCombine = ProjectConfigurator.GetsScriptCom();

                    sStyleCombine = ProjectConfigurator.GetsStyleCom();

                    DeskTheme = ProjectConfigurator.GetDesktopTheme();

                    _projectMVCVersion = ProjectConfigurator.targetMVCVersion;

                    _targetLanguage = ProjectConfigurator.targetLanguage;

                    _mvcLanguageID = _projectMVCVersion == MVCProjectVersions.MVC4 ? 1 : _projectMVCVersion == MVCProjectVersions.MVC5 ? 2 : 3;

                    _languageID = _targetLanguage == MVCProjectLanguage.VB ? 1 : 2;



                    _assembliesFrom = ProjectConfigurator.assembliesFromGac ? AssembliesFrom.Gac : AssembliesFrom.InstalledLocation;

                    // Empty or null themes become "None" before they reach the $DeskTheme$ token.
                    DeskTheme = string.IsNullOrEmpty(DeskTheme) ? "None" : DeskTheme;



                        # region MVC
                        if (count > 1)
                        {



                            // Dictionary.Add throws if a token is already present, and the outer
                            // catch reports that exception.
                            replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, false);

                            if (_installPath.Contains("10.0"))

                            {

                                // Collapses a doubled project folder, e.g. "C:\src\Shop\Shop"
                                // becomes "C:\src\Shop".
                                _solutionPath = _solutionPath.Replace("\\" + prjName + "\\" + prjName, "\\" + prjName);

                            }

                        }

                        else

                        {

                            replacementsDictionary = NugetFolderPathReplacement(replacementsDictionary, true);



                        }

                        # endregion MVC



                    // Must run after products, the theme and the combine settings are set, since
                    // it writes them into tokens.
                    replacementsDictionary = DesktopMasterReplacement(replacementsDictionary);

                  

                }

            }

            catch (Exception exp)

            {

                MessageBox.Show(exp.ToString());



            }

        }



        ///<summary>

        /// Adds custom parameters.

        ///</summary>

        ///<param name="cDictionary"></param>

        ///<returns></returns>

        private Dictionary<string, string> NugetFolderPathReplacement(Dictionary<string, string> cDictionary, bool isInnerPath)

        {

            // Maps $pkgFolder$ to "packages\" when isInnerPath is true and to "..\packages\"
            // otherwise. Add throws if the token was already added.
            if (isInnerPath)

            {

                cDictionary.Add(_packageFolderCode, _packageInnerFolder);

            }

            else

            {

                cDictionary.Add(_packageFolderCode, _packageOuterFolder);

            }

            return cDictionary;





        }

        ///<summary>

        /// Add the desktop master content placeholder details

        ///</summary> 

        ///<param name="cDictionary"></param>

        ///<returns></returns>
        private Dictionary<string, string> DesktopMasterReplacement(Dictionary<string, string> cDictionary)

        {

            // Every token is added with Add, so a second call on the same dictionary throws
            // ArgumentException.
            cDictionary.Add("$DeskTheme$", DeskTheme);



            cDictionary.Add("$sDeskStyleCombine$", sStyleCombine);

            cDictionary.Add("$sDeskScriptCombine$", sScriptCombine);



            // A first custom parameter containing "Vb" selects Visual Basic registration snippets;
            // any other value selects the C# snippets.
            if (sProject.Contains("Vb"))

            {

                // An unselected product leaves a blank value, so the token disappears from the
                // generated file.
                cDictionary.Add("$DeskGridComponenet$", products.Contains("Grid") ? "styleManager.Register(Function(register) register.Add(ComponentType.Grid))" : " ");

                cDictionary.Add("$DeskChartComponenet$", products.Contains("Chart") ? "styleManager.Register(Function(register) register.Add(ComponentType.Chart))" : " ");

                cDictionary.Add("$DeskScheduleComponenet$", products.Contains("Schedule") ? "styleManager.Register(Function(register) register.Add(ComponentType.Schedule))" : "");

                cDictionary.Add("$DeskToolsComponenet$", products.Contains("Tools") ? "styleManager.Register(Function(register) register.Add(ComponentType.Accordion))" : "");

                cDictionary.Add("$DeskDiagramComponenet$", products.Contains("Diagram") ? _scriptReference.Desktop_VBDiagramScript : "");

                cDictionary.Add("$DeskOlapChartComponenet$", products.Contains("OlapChart") ? _scriptReference.Desktop_VBOlapChartScript : "");

                // OlapGrid and PivotGrid both select the same script.
                cDictionary.Add("$DeskOlapGridComponenet$", products.Contains("OlapGrid") || products.Contains("PivotGrid") ? _scriptReference.Desktop_VBOlapGridScript : "");

                cDictionary.Add("$DeskOlapClientComponenet$", products.Contains("OlapClient") ? _scriptReference.Desktop_VBOlapClientScript : "");

                cDictionary.Add("$DeskDashboardViewerComponenet$", products.Contains("DashboardViewer") ? _scriptReference.Desktop_VBDashboardViewerScript : "");

            }

            else

            {

                cDictionary.Add("$DeskGridComponenet$", products.Contains("Grid") ? "component.Add(ComponentType.Grid);" : " ");

                cDictionary.Add("$DeskChartComponenet$", products.Contains("Chart") ? "component.Add(ComponentType.Chart);" : " ");

                cDictionary.Add("$DeskScheduleComponenet$", products.Contains("Schedule") ? "component.Add(ComponentType.Schedule);" : "");

                cDictionary.Add("$DeskToolsComponenet$", products.Contains("Tools") ? "component.Add(ComponentType.Accordion);" : "");

                cDictionary.Add("$DeskDiagramComponenet$", products.Contains("Diagram") ? _scriptReference.Desktop_CSDiagramScript : " ");

                cDictionary.Add("$DeskOlapChartComponenet$", products.Contains("OlapChart") ? _scriptReference.Desktop_CSOlapChartScript : "");

                cDictionary.Add("$DeskOlapGridComponenet$", products.Contains("OlapGrid") || products.Contains("PivotGrid") ? _scriptReference.Desktop_CSOlapGridScript : "");

                cDictionary.Add("$DeskOlapClientComponenet$", products.Contains("OlapClient") ? _scriptReference.Desktop_CSOlapClientScript : "");

                cDictionary.Add("$DeskDashboardViewerComponenet$", products.Contains("DashboardViewer") ? _scriptReference.Desktop_CSDashboardViewerScript : "");

            }



            return cDictionary;

        }



        /// <summary>
        /// Uses the executing assembly's file version as a registry subkey under HKLM. The
        /// Wow6432Node key is read when ProgramFiles(x86) is set. The key's default value is joined
        /// with the package subfolder and _mvcVersion, e.g. "C:\X\" + "Utilities\Sample
        /// Creator\Resources\Packages\MVC5". A missing key makes the GetValue call throw.
        /// </summary>
        private string GetPackagePath()

        {

            var assembly = Assembly.GetExecutingAssembly();

            var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            var fileVersion = versionInfo.FileVersion;

            var packagePath = string.Empty;



            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))

            {

                var skey32 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Syncfusion\Essential Suite\InstalledVersions\" + fileVersion);

                packagePath = skey32.GetValue(null).ToString();

                skey32.Close();

            }

            else

            {

                var skey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Syncfusion\Essential Suite\InstalledVersions\" + fileVersion);

                packagePath = skey.GetValue(null).ToString();

                skey.Close();

            }

            packagePath += @"Utilities\Sample Creator\Resources\Packages\" + _mvcVersion;

            return packagePath;

        }

        /// <summary>

        /// This Metho for Fing and replace text in a file

        /// </summary>

        /// <param name="file"></param>

        /// <param name="findString"></param>

        /// <param name="replaceString"></param>

        public void FindAndReplace(string file, string findString, string replaceString)

        {

            // Reads the whole file first and closes the reader before any write to the same path.
            var contents = string.Empty;

            using (var source = new StreamReader(file))

            {

                contents = source.ReadToEnd();

            }



            // The file is rewritten only when the text occurs, and it is written with
            // StreamWriter's default encoding.
            if (contents.Contains(findString))

            {

                contents = contents.Replace(findString, replaceString);



                using (var target = new StreamWriter(file))

                {

                    target.Write(contents);

                }

            }

        }



        /// <summary>
        /// Gives the new project its references, web.config entries, samples and NuGet packages.
        /// </summary>
        public void RunFinished()
        {
            // Throwing WizardCancelledException makes Visual Studio cancel the wizard.
            if (string.IsNullOrEmpty(customMessage) || customMessage.Equals("CloseApp"))
            {
                throw new WizardCancelledException("Wizard Cancelled Exception thrown");
            }

            try
            {
                // Sets the version strings that SearchAssembly uses for its replacements, so it
                // must run before the searches.
                _projectWizardBase.GetAssemblyVersion(_projectMVCVersion);
                PlatFormName platformName = ProjectConfigurator.targetPlatform == TargetPlatform.JS ? PlatFormName.MVC : PlatFormName.MVCClassic;
                // JS uses one shared product file; other platforms use one file per MVC version,
                // named with _mvcVersion.
                sXmlPath = _projectWizardBase.GetBuildInstalledLocation() + (ProjectConfigurator.targetPlatform == TargetPlatform.JS ?
                    @"Utilities\Extensions\ASP.NET MVC\Resources\Xml Files\SyncProductsJS.xml" :
                    @"Utilities\Extensions\ASP.NET MVC\Classic\Xml Files\SyncProducts" + _mvcVersion + ".xml");
                XElement xElement = XElement.Load(sXmlPath);

                // The same Tools and unique-product rules as a conversion: a selection made up
                // only of either kind takes no "Common" entries.
                foreach (var el in xElement.Descendants(XName.Get("Product")))
                {
                    if ((string)el.Attribute("productgroup") == "Tools")
                        _toolsControls.Add((string)el.Attribute("name"));
                    if ((string)el.Attribute("name") == "PredictiveAnalysis" || (string)el.Attribute("name") == "Presentation")
                        _uniqControls.Add((string)el.Attribute("name"));
                }
                // All returns true for an empty array, so an empty selection counts as a pure
                // Tools project.
                _isPureToolsProject = products.All(product => _toolsControls.Contains(product));
                _isPureUniqProject = _uniqControls.Count > 0 && products.All(product => _uniqControls.Contains(product));

                // "Common" is searched before the selected products, so names it leaves missing
                // also prune the products' assembly fragments.
                if (!_isPureToolsProject && !_isPureUniqProject)
                    SearchAssembly("Common", xElement);
                if (_isPureToolsProject && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                    SearchAssembly("Common-Tools", xElement);
                foreach (string product in products)
                    SearchAssembly(product, xElement);

                // The dialog appears only when at least one assembly is missing, and its IsProceed
                // value decides whether to go on.
                _isContinue = _missingAssemblies.Count == 0 ||
                    new MissedAssembliesDialog(_assembliesFrom == AssembliesFrom.Gac ? "GAC" : "Installed", _missingAssemblies, WarningType.MISSINGASSEMBLY).IsProceed;
                // Declining leaves the project without added references, Web.config entries,
                // samples or packages.
                if (!_isContinue)
                    return;

                // The generated project's automation object is cast to VSProject to reach its
                // References collection.
                VSProject vsProject = (VSProject)wizardproject.Object;
                foreach (string assembly in _assemblies)
                {
                    try
                    {
                        vsProject.References.Add(assembly);
                    }
                    catch (Exception ex)
                    {
                        // As in a conversion, a reference that is already present is skipped and
                        // any other failure is shown.
                        if (!ex.Message.Contains("already exists in the project."))
                            MessageBox.Show(ex.Message);
                    }
                }

                // Web.config is looked up by name among the project's top-level items.
                configPath = wizardproject.ProjectItems.Item("Web.config").Properties.Item("FullPath").Value.ToString();
                AddEntriesinWebConfig();

                // Samples are added only when chosen in ProjectConfigurator, after Web.config is
                // merged.
                if (ProjectConfigurator.includeSamples)
                {
                    CreateSamples(platformName);
                }

                // Packages are installed after the samples and before the project is saved.
                _projectWizardBase.NugetPackagesInstallation(wizardproject, _mvcVersion, _nugetServices, false);
                wizardproject.Save("");
            }
            catch (Exception exp)
            {
                // Any failure is shown as text, and the project is left as far as it got.
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Adds the samples of the products and features picked in the dialog.
        /// </summary>
        private void CreateSamples(PlatFormName platformName)
        {
            // Keeps only products whose IsChecked is not false, then derives the selected features
            // and the sample XML for the platform.
            ObservableCollection<Product> userInterface = TargetProjectConfigurations.ProductFeatureDetails;
            ProductFeatures = _projectWizardBase.GetSelectedProductsAndFeatures(userInterface.Where(product => product.IsChecked != false));
            List<string> featureList = _projectWizardBase.GetSelectedFeatures(ProductFeatures);
            XElement samples = _projectWizardBase.GetSelectedProductFeatures(ProductFeatures.Keys.ToList(), featureList, platformName, false);
            List<XElement> productsNode = _projectWizardBase.GetSelectedProductsNode(samples, platformName);
            // The language enum is passed as its integer value to every file-adding call.
            int languageID = (int)_targetLanguage;
            FileReference fileReference = new FileReference();

            // Copies sample files into each project folder in turn, all driven by the same sample
            // XML and shared FileReference.
            _projectWizardBase.AddFilesInViews(samples, _projectPath, featureList, isRazor, languageID, fileReference, string.Empty, DeskTheme, userInterface, ViewEngineId, false, wizardproject, platformName);
            _projectWizardBase.AddFilesInControllers(samples, _projectPath, languageID, fileReference, userInterface, false, wizardproject, platformName);
            _projectWizardBase.AddFilesInModels(samples, _projectPath, languageID, fileReference, userInterface, false, wizardproject, platformName);
            _projectWizardBase.AddFilesInContent(samples, _projectPath, fileReference, false, wizardproject, userInterface, platformName);
            _projectWizardBase.AddFilesInAppData(samples, _projectPath, userInterface, fileReference, false, wizardproject, platformName);
            _projectWizardBase.AddFilesInScript(samples, _projectPath, featureList, false, fileReference, wizardproject, platformName);
            _projectWizardBase.AddFilesToProjectDirectory(samples, _projectPath, platformName, false);

            // A Layout sample links to its combined page and becomes the start page.
            bool isLayoutCombination = ProductFeatures.ContainsKey("Layout");
            _projectWizardBase.ModifyIndexPage(productsNode, _projectPath, isRazor, languageID, (int)_projectMVCVersion, isLayoutCombination, MVCVersions);
            if (isLayoutCombination)
            {
                // Route configuration is changed only for Layout samples.
                _projectWizardBase.RouteConfigFileChanges(_projectPath, (int)_projectMVCVersion, languageID);
            }

            // ReportViewer samples need their own NuGet packages in addition to the ones
            // RunFinished installs.
            if (ProductFeatures.ContainsKey("ReportViewer"))
            {
                _projectWizardBase.ReportViewerNugetPackagesInstallation(wizardproject, _mvcVersion, _nugetServices, false);
            }
        }

        /// <summary>
        /// Returns true for any selection other than an empty string or "CloseApp"; those two throw
        /// WizardCancelledException, which cancels the wizard.
        /// </summary>
        public bool ShouldAddProjectItem(string filePath)

        {

            if (customMessage != string.Empty && !customMessage.Equals("CloseApp"))

            {

                return true;

            }

            else

            {

                throw new WizardCancelledException("Wizard Cancelled Exception thrown");

            }

        }

        /// <summary>
        /// Created in RunStarted from the automation object and passed to the NuGet installation
        /// calls.
        /// </summary>
        private ServiceProvider _nugetServices;
    }

}
