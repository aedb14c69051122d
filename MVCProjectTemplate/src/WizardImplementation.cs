/*
 * Converts an existing Visual Studio web project (MVC, ASP.NET or JavaScript platform) so that it
 * references the component assemblies and carries their configuration entries. The constructor
 * reads the project type GUIDs and the TargetFrameworkVersion to choose the product XML file and
 * the MVC and framework versions, and ConvertToSyncfusionMVC then drives the work.
 * AddAndRegisterAssemblies calls SearchAssembly for each product to fill the assemblies and
 * _missingAssemblies lists and _tempXMLData. Only after that does AddEntriesInWebConfig merge each
 * product's XML fragments into Web.config through Addhandlers. References are then added and a
 * master page or layout is supplied when absent. Next, either the master page and appSettings are
 * edited (MVC) or resource scripts and content are copied (JS and ASP.NET), and the project is
 * saved; state passes between these steps through instance fields and the static isRazor and
 * isMVC4 flags, so the call order matters.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using MVCProjectWiardBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using VSLangProj;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Handles the convertion of an MVC project into a syncfusion MVC project.
    /// </summary>
    public class WizardImplementation
    {
        public static string customMessage;

        /// <summary>
        /// Full path of the root Web.config, set in ConvertToSyncfusionMVC from the project item
        /// before any config edits; AddEntriesInWebConfig and KeyValuePairReference both load and
        /// save this file.
        /// </summary>
        string configPath;

        /// <summary>
        /// Full path of Views\Web.config, set only by FindRazorWebConfig and read right after it in
        /// the Razor branch of AddEntriesInWebConfig.
        /// </summary>
        string sViewConfig;

        /// <summary>
        /// The default here is always replaced in the constructor by a full path chosen from the
        /// MVC version and then the target platform.
        /// </summary>
        string sXmlPath = "SyncProductsMVC3.xml";

        /// <summary>
        /// Scratch element reloaded from the product XML on each SearchAssembly and
        /// AddEntriesInWebConfig call; no value is carried from one call to the next.
        /// </summary>
        XElement xElement;

        /// <summary>
        /// Reference strings gathered by SearchAssembly; each is either a .dll file path or an
        /// assembly name taken from the XML, and every entry is later passed to References.Add.
        /// </summary>
        List<string> assemblies = new List<string>();

        DTE2 _dte;

        public static bool isRazor;

        /// <summary>
        /// Holds the answer from the missing-assemblies dialog; it stays false when no dialog is
        /// shown, which is why the later check also accepts _count == 0.
        /// </summary>
        bool _convert;

        int _count;

        /// <summary>
        /// Product XML as text after version rewriting, left by the last SearchAssembly call; the
        /// JS branch of AddEntriesInWebConfig parses it instead of reloading the file.
        /// </summary>
        string _tempXMLData;

        /// <summary>
        /// Raw TargetFrameworkVersion text from the project file, such as "v4.5", or empty when the
        /// file has none.
        /// </summary>
        public string frameworkVersion = string.Empty;

        private string assemblyLocation = string.Empty;

        CommonValidations _commonValidation = new CommonValidations();
        ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        
        Project _project;

        ProjectItems _projectItems;

        MVCProjectLanguage _language;

        MVCProjectVersions _mvcVersions;

        /// <summary>
        /// Names of assemblies that could not be found, filled by SearchAssembly, shown in a
        /// dialog, used to strip config entries, and cleared once every product's entries are
        /// written.
        /// </summary>
        List<string> _missingAssemblies = new List<string>();

        AssembliesFrom _assembliesFrom;

        TargetFramework _targetFrameworkVersion;

        MVCProjectVersions _targetMVCVersion;

        List<XElement> _unwantedOlapServiceElemnts = new List<XElement>();

        List<XElement> _xconfigElements = new List<XElement>();

        List<XElement> _xconfig = new List<XElement>();



        /// <summary>
        /// Names of products whose productgroup attribute is "Tools" in the JS or ASP.NET product
        /// XML; used only to decide whether the selection is tools-only.
        /// </summary>
        List<string> _toolsControls = new List<string>();

        /// <summary>
        /// Names of the PredictiveAnalysis and Presentation products when the platform XML lists
        /// them; used only for the pure-project test.
        /// </summary>
        List<string> _uniqControls = new List<string>();

        /// <summary>
        /// Reads the project's type GUIDs and target framework once, so every later step works with
        /// the same XML path, MVC version and framework version.
        /// </summary>
        public WizardImplementation(Project project, TargetPlatform platformName)
        {
            // isMVC4 is static and shared by all instances, so it is reset here; isMVC5 is an
            // instance field and starts false on each new object.
            isMVC4 = false;

            _project = project;

            _projectItems = _project.ProjectItems;

            string _projectTypeGuid = GetProjectTypeGuids(project);

            frameworkVersion = GetFrameworkversion(project.FullName);

            // For example "v4.0" gives net40 and "v4.5" gives net45, "v4.5.2" matches the
            // v4.5.[\d] pattern and gives net451, and "v4.6.1" or an empty string fall through to
            // net46.
            _targetFrameworkVersion = (frameworkVersion.Equals("v4.0")) ?
                                                            TargetFramework.net40 :
                                                                (frameworkVersion.Equals("v4.5")) ?
                                                                    TargetFramework.net45 :
                                                                        (System.Text.RegularExpressions.Regex.IsMatch(frameworkVersion, @"v4.5.[\d]")) ?
                                                                            TargetFramework.net451 : TargetFramework.net46;
            // Contains is a substring test on the configured text, so any value holding "GAC"
            // selects GAC lookup; every other value reads assemblies from the install folder.
            _assembliesFrom = TargetProjectConfigurations.AssembliesFromGac.Contains("GAC") ? AssembliesFrom.Gac : AssembliesFrom.InstalledLocation;

            string xmlfilepath = _projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET MVC\Classic\Xml Files";

            // The whole GUID string returned for the project is compared exactly; an MVC3 or MVC4
            // match picks that version, and any other value, including an empty string, is treated
            // as MVC5.
            if (_projectTypeGuid.Equals(ProjectGUIDCollection.ASP_NET_MVC3_CSharp) ||
                _projectTypeGuid.Equals(ProjectGUIDCollection.ASP_NET_MVC3_VB))
            {
                sXmlPath = xmlfilepath + @"\SyncProductsMVC3.xml";
                _targetMVCVersion = MVCProjectVersions.MVC3;
            }
            else if (_projectTypeGuid.Equals(ProjectGUIDCollection.ASP_NET_MVC4_CSharp) ||
                _projectTypeGuid.Equals(ProjectGUIDCollection.ASP_NET_MVC4_VB))
            {
                sXmlPath = xmlfilepath + @"\SyncProductsMVC4.xml";
                isMVC4 = true;
                _targetMVCVersion = MVCProjectVersions.MVC4;
            }
            else
            {
                sXmlPath = xmlfilepath + @"\SyncProductsMVC5.xml";
                isMVC5 = true;
                _targetMVCVersion = MVCProjectVersions.MVC5;
            }

            // For the ASP.NET and JS platforms the product XML becomes the platform file, while
            // _targetMVCVersion and the isMVC4 and isMVC5 flags stay as set from the project type.
            sXmlPath = platformName == TargetPlatform.ASPNET ? _projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET\Resources\Xml Files\SyncProductsASPNET.xml" : platformName == TargetPlatform.JS ? _projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET MVC\Resources\Xml Files\SyncProductsJS.xml" : sXmlPath;

            _mvcVersions = _targetMVCVersion == MVCProjectVersions.MVC3 ? MVCProjectVersions.MVC3 : (_targetMVCVersion == MVCProjectVersions.MVC4) ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5;
             // Runs once per instance with the chosen version; SearchAssembly and
             // AddEntriesInWebConfig later read mvcVersion, baseVersion and the other version
             // strings from this same _projectWizardBase object.
             _projectWizardBase.GetAssemblyVersion(_mvcVersions);
        }



        /// <summary>
        /// Asks the IVsSolution service, reached through the project's DTE, for the hierarchy with
        /// the project's unique name, then reads the aggregate type GUID string from it; when the
        /// project is not found the result stays an empty string, which the constructor treats as
        /// MVC5.
        /// </summary>
        public string GetProjectTypeGuids(Project proj)
        {
            string result = "";
            int hr = 0;
            object pService = null;

            IVsSolution solution = null;

            IVsHierarchy hierarchy = null;

            IVsAggregatableProject aggregatableProject = null;

            pService = GetService(proj.DTE, typeof(IVsSolution));

            solution = (IVsSolution)pService;

            hr = solution.GetProjectOfUniqueName(proj.FullName, out hierarchy);

            if (hr == VSConstants.S_OK)
            {
                // The cast assumes the hierarchy implements IVsAggregatableProject; a failing cast
                // raises InvalidCastException to the caller.
                aggregatableProject = (IVsAggregatableProject)hierarchy;
                hr = aggregatableProject.GetAggregateProjectTypeGuids(out result);
            }
            return result;
        }

        public object GetService(object serviceProvider, Type type)
        {
            // The type's GUID serves as both the service ID and the interface ID.
            return GetService(serviceProvider, type.GUID);
        }
        /// <summary>
        /// Casts the object to the OLE IServiceProvider and calls QueryService with the same GUID
        /// for service and interface; a failing HRESULT is thrown as an exception and a zero
        /// pointer yields null.
        /// </summary>
        public object GetService(object serviceProviderObject, Guid guid)
        {
            object result = null;

            Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider = null;

            IntPtr serviceIntPtr;

            int hr = 0;

            Guid IID_IUnknown = guid;

            Guid SID = IID_IUnknown;

            serviceProvider = (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)serviceProviderObject;
            hr = serviceProvider.QueryService(ref IID_IUnknown, ref SID, out serviceIntPtr);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
            else if (!serviceIntPtr.Equals(IntPtr.Zero))
            {
                // The runtime wrapper holds its own reference on the COM object, so the reference
                // returned by QueryService is released right away to keep the count balanced.
                result = Marshal.GetObjectForIUnknown(serviceIntPtr);
                Marshal.Release(serviceIntPtr);
            }

            return result;
        }

        /// <summary>
        /// Execute the conversion image for each products requested.
        /// </summary>
        /// <param name="products"></param>
        public void ConvertToSyncfusionMVC(List<string> products, CommonObjects commonObjects, TargetPlatform targetPlatform)
        {
            // Any exception in the steps below, such as a product name missing from the XML or no
            // Web.config item, ends the conversion with a message box; config files already saved
            // stay changed.
            try
            {
                VSProject project = (VSProject)_project.Object;
                Regex regex = new Regex("Syncfusion(.*?)Culture");
                MatchCollection matches = regex.Matches(File.ReadAllText(_project.FullName));
                List<string> missedVersions = new List<string>();
                bool proceed = true;
                bool hasLowerVersions = false;
                if (matches.Count > 0)
                {
                    foreach (Match match in matches)
                    {
                        string[] combination = match.ToString().Split(',');
                        string version = combination[1].Split('=')[1].Remove(4, 3);
                        // Any reference whose version differs is listed by name, whether it is
                        // older or newer.
                        if (version != Assembly.GetExecutingAssembly().GetName().Version.ToString())
                            missedVersions.Add(match.ToString().Split(',')[0]);
                    }
                    if (missedVersions.Count > 0)
                    {
                        MissedAssembliesDialog missedAssemblies = new MissedAssembliesDialog(string.Empty, missedVersions, WarningType.LOWERVERSION);
                        // Both flags take the dialog answer: declining stops the whole conversion,
                        // and accepting runs the migration below before the conversion goes on.
                        hasLowerVersions = proceed = missedAssemblies.IsProceed;
                    }
                    if (hasLowerVersions)
                    {
                        MigrationWindow window = new MigrationWindow();
                        // The migration target comes from the static
                        // ProjectConfigurator.targetPlatform rather than the targetPlatform
                        // argument; JS maps to PlatFormName.MVC and MVC maps to MVCClassic.
                        PlatFormName name = (ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET) ? PlatFormName.ASPNET : (ProjectConfigurator.targetPlatform == TargetPlatform.JS) ? PlatFormName.MVC : PlatFormName.MVCClassic;
                        window.GetProjectData(_project, name);
                        window.MigrateProject();
                    }
                }
                if (proceed)
                {
                    _projectWizardBase.SetVSStatusbarMessage("Converting the project...");
                    XDocument _xdocument = new XDocument();
                    // Only the JS and ASP.NET platforms classify products; for MVC both
                    // pure-project flags keep their current values, which are false on a new
                    // instance.
                    if (targetPlatform != TargetPlatform.MVC)
                    {
                        _xdocument = (targetPlatform == TargetPlatform.JS) ?
                                                                XDocument.Load(_projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET MVC\Resources\Xml Files\SyncProductsJS.xml") :
                                                                XDocument.Load(_projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET\Resources\Xml Files\SyncProductsASPNET.xml");
                        foreach (var el in _xdocument.Descendants(XName.Get("Product")))
                        {
                            if (el.Attribute(XName.Get("productgroup")) != null && el.Attribute(XName.Get("productgroup")).Value == "Tools")
                                _toolsControls.Add(el.Attribute(XName.Get("name")).Value.ToString());
                            if (el.Attribute(XName.Get("name")).Value == "PredictiveAnalysis" || el.Attribute(XName.Get("name")).Value == "Presentation")
                                _uniqControls.Add(el.Attribute(XName.Get("name")).Value.ToString());
                        }
                        // _isPureToolsProject ends true only when every selected product is in the
                        // tools group; the first product outside it sets false and stops the loop,
                        // and with no products the flag keeps its earlier value.
                        foreach (string product in products)
                        {
                            if (_toolsControls.Contains(product))
                                _isPureToolsProject = true;
                            else
                            {
                                _isPureToolsProject = false;
                                break;
                            }
                        }
                        // The same all-or-nothing test runs for the unique products; when the XML
                        // lists neither of them, the flag is left untouched.
                        if (_uniqControls.Count > 0)
                        {
                            foreach (string product in products)
                            {
                                if (_uniqControls.Contains(product))
                                    _isPureUniqProject = true;
                                else
                                {
                                    _isPureUniqProject = false;
                                    break;
                                }
                            }
                        }
                    }
                    // Item throws when the project has no root Web.config, which ends the
                    // conversion through the outer catch.
                    ProjectItem projectItem = _projectItems.Item("Web.config");
                    configPath = projectItem.Properties.Item("FullPath").Value.ToString();
                    // isRazor must be set before AddEntriesInWebConfig and the master page steps,
                    // which read it to choose the Views config and the Razor or ASPX text.
                    isRazor = IsRazorProject(commonObjects);
                    // This must run before the Web.config pass, because it fills assemblies,
                    // _missingAssemblies and _tempXMLData, all of which are read below.
                    AddAndRegisterAssemblies(products, commonObjects);
                    _count = _missingAssemblies.Count;
                    if (_count != 0)
                    {
                        assemblyLocation = _assembliesFrom == AssembliesFrom.Gac ? "GAC" : "Installed";
                        MissedAssembliesDialog missedDialog = new MissedAssembliesDialog(assemblyLocation, _missingAssemblies, WarningType.MISSINGASSEMBLY);
                        _convert = missedDialog.IsProceed;
                    }   
                    // Config entries are written when nothing is missing or the user chose to go
                    // on; the Common and Common-Tools conditions match those in
                    // AddAndRegisterAssemblies, so both passes cover the same products.
                    if (_count == 0 || _convert == true)
                    {
                        if (commonObjects.IsDesktop && !_isPureToolsProject && !_isPureUniqProject)
                        {
                            AddEntriesInWebConfig("Common", _tempXMLData, commonObjects,_missingAssemblies);
                        }
                        if (commonObjects.IsDesktop && _isPureToolsProject && targetPlatform == TargetPlatform.JS)
                            AddEntriesInWebConfig("Common-Tools", _tempXMLData, commonObjects, _missingAssemblies);

                        foreach (string product in products)
                        {
                            AddEntriesInWebConfig(product, _tempXMLData, commonObjects, _missingAssemblies);
                        }
                        // Cleared only after every product's entries have been filtered against
                        // it.
                        _missingAssemblies.Clear();
                        foreach (string assembly in assemblies)
                        {
                            try
                            {
                                // Each entry is either a .dll path or an assembly name; an
                                // existing reference is recognised by the exception message text.
                                project.References.Add(assembly);
                            }
                            catch (Exception ex)
                            {
                                // A reference that is already present is skipped. Any other
                                // failure is shown, and the loop goes on with the next assembly.
                                if (ex.Message.Contains("already exists in the project."))
                                {
                                    continue;
                                }
                                MessageBox.Show(ex.Message);
                            }
                        }
                        // Desktop projects get a layout or master page copied from embedded
                        // resources only when none is found, chosen by view engine and language.
                        // AddEmbeddedFiles leaves _projectItems at Views\Shared, so later
                        // MasterPage searches, as in UpdateMasterPage, start from that folder.
                        if (commonObjects.IsDesktop)
                        {
                            if (isRazor)
                            {
                                if (commonObjects.SelectedLanguage == ProjectGUIDCollection.CSharpLanguage)
                                {
                                    if (this.MasterPage(commonObjects.CSharpRazorDesktopMaster) == null)
                                    {
                                        AddEmbeddedFiles("Views\\Shared", commonObjects.CSharpRazorDesktopMaster, MVCProjectLanguage.CSharp);
                                    }
                                }
                                else
                                {
                                    if (this.MasterPage(commonObjects.VBRazorDesktopMaster) == null)
                                    {
                                        AddEmbeddedFiles("Views\\Shared", commonObjects.VBRazorDesktopMaster, MVCProjectLanguage.VB);
                                    }
                                }
                            }
                            else
                            {
                                if (this.MasterPage(commonObjects.ASPXDesktopMaster) == null)
                                {
                                    if (commonObjects.SelectedLanguage == ProjectGUIDCollection.CSharpLanguage)
                                    {
                                        AddEmbeddedFiles("Views\\Shared", commonObjects.ASPXDesktopMaster, MVCProjectLanguage.CSharp);
                                    }
                                    else
                                    {
                                        AddEmbeddedFiles("Views\\Shared", commonObjects.ASPXDesktopMaster, MVCProjectLanguage.VB);
                                    }
                                }
                            }
                        }

                        // The MVC platform edits the master page and appSettings, while JS and
                        // ASP.NET instead copy web resources and scripts into the project.
                        if (targetPlatform != TargetPlatform.JS && targetPlatform != TargetPlatform.ASPNET)
                        {
                            UpdateMasterPage(commonObjects, products);
                            this.KeyValuePairReference(commonObjects, this.configPath);
                        }
                        else
                        {
                            string resourcelocation = _projectWizardBase.GetBuildInstalledLocation();
                            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            string destPath = Path.GetDirectoryName(_project.FullName);
                            string sourcePath = (targetPlatform != TargetPlatform.ASPNET) ? resourcelocation + @"Utilities\Extensions\ASP.NET MVC\Resources\" : resourcelocation + @"Utilities\Extensions\ASP.NET\Resources\";
                            string webSourcePath = sourcePath + "web";
                            string sroucescriptPath = sourcePath + "Scripts";
                            // Copies the resource web folder into Content\ej\web, then removes the
                            // Content folder item and adds it back from disk so that the project
                            // lists the newly copied files; Remove takes the item out of the
                            // project without deleting its files.
                            _projectWizardBase.ProcessCopy(webSourcePath, destPath + @"\Content\ej\web", false); ;
                            _project.ProjectItems.Item("Content").Remove();
                            _project.ProjectItems.AddFromDirectory(destPath + @"\Content");
                            // An existing ejThemes folder is deleted from disk and removed from
                            // the project.
                            if (Directory.Exists(destPath + @"\ejThemes"))
                            {
                                Directory.Delete(destPath + @"\ejThemes", true);
                                _project.ProjectItems.Item("ejThemes").Remove();
                            }

                            // The extension test is a substring match, so a name containing ".js",
                            // such as a .json file, is copied too; an existing copy is deleted
                            // first because File.Copy with two arguments throws when the target
                            // exists.
                            foreach (string filepath in Directory.GetFiles(sroucescriptPath))
                            {
                                string fileName = Path.GetFileName(filepath);
                                if (fileName.Contains(".js"))
                                {
                                    // Any script whose file name contains "ej" goes into
                                    // Scripts\ej; all other scripts go into Scripts.
                                    string path = fileName.Contains("ej")? destPath + @"\Scripts\ej\":destPath + @"\Scripts\";
                                    if (!Directory.Exists(path))
                                    {
                                        Directory.CreateDirectory(path);
                                    }
                                    if (System.IO.File.Exists(path + fileName))
                                    {
                                        File.Delete(path + fileName);
                                    }
                                    File.Copy(filepath, path + fileName);
                                    _project.ProjectItems.AddFromFile(path + fileName);
                                }
                            }
                        }
                        // Saves the project file so that the new references and items are kept.
                        _project.Save("");
                        _projectWizardBase.SetVSStatusbarMessage("Project has been converted successfully.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Treats the project as Razor when MasterPage finds either the C# or the VB Razor layout
        /// name, whatever the selected language.
        /// </summary>
        internal bool IsRazorProject(CommonObjects commonObjects)
        {
            if (this.MasterPage(commonObjects.CSharpRazorDesktopMaster) != null || this.MasterPage(commonObjects.VBRazorDesktopMaster) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the name against each item in _projectItems and against each grandchild of
        /// those items; the children in between are not compared. For example, with _projectItems
        /// at the project root, Views\Shared\_Layout.cshtml is found as a grandchild of Views. The
        /// first match in project order is returned, or null when there is none.
        /// </summary>
        private ProjectItem MasterPage(string fileName)
        {
            foreach (ProjectItem projectContent in this._projectItems)
            {
                if (projectContent.Name.Equals(fileName))
                {
                    return projectContent;
                }
                foreach (ProjectItem projectItem in projectContent.ProjectItems)
                {
                    foreach (ProjectItem nestedItem in projectItem.ProjectItems)
                    {
                        if (nestedItem.Name.Equals(fileName))
                        {
                            return nestedItem;
                        }
                    }
                }
            }
            return null;
        }


        #region Convert Assemblies and entries to web.config.

        /// <summary>
        /// Adds and Register assemblies in web.config and adds assemblies in the reference list.
        /// </summary>
        /// <param name="products"></param>
        internal void AddAndRegisterAssemblies(List<string> products, CommonObjects commonObjects)
        {
            // Reads the static ProjectConfigurator.targetPlatform rather than an argument, so it
            // must already hold the platform of this conversion.
            TargetPlatform platformName = ProjectConfigurator.targetPlatform;
            // Common and Common-Tools are product names in the XML, and which one is searched
            // depends on the pure-project flags, so this must run after the classification in
            // ConvertToSyncfusionMVC.
            if (commonObjects.IsDesktop && !_isPureToolsProject && !_isPureUniqProject)
                SearchAssembly("Common", commonObjects);
            if (commonObjects.IsDesktop && _isPureToolsProject && platformName == TargetPlatform.JS)
                SearchAssembly("Common-Tools", commonObjects);

            foreach (string product in products)
            {
                SearchAssembly(product, commonObjects);
            }

        }

        /// <summary>
        /// For each product searches the assemblies to be referenced in project.
        /// </summary>
        /// <param name="product"></param>
        private void SearchAssembly(string product, CommonObjects commonObjects)
        {
            // Reloads and rewrites the product XML on every call. For JS, the default MVC version
            // text is replaced on MVC4 and MVC5 projects and the default base version on MVC5; on
            // other platforms the classic base version is replaced unless the project is MVC5. The
            // result is kept in _tempXMLData.
            xElement = XElement.Load(sXmlPath);
            TargetPlatform platformName = ProjectConfigurator.targetPlatform;
            IEnumerable<XElement> referenceElement;
            _tempXMLData = xElement.ToString();
            if (platformName == TargetPlatform.JS)
            {
                _tempXMLData = (isMVC5 || isMVC4) ? _tempXMLData.Replace(_projectWizardBase.mvcDefaultVersion, _projectWizardBase.mvcVersion) : _tempXMLData;
                _tempXMLData = isMVC5 ? _tempXMLData.Replace(_projectWizardBase.baseDefaultVersion, _projectWizardBase.baseVersion) : _tempXMLData;
            }
            else
            {
                _tempXMLData = isMVC5 ? _tempXMLData : _tempXMLData.Replace(_projectWizardBase.baseClassicVersion, _projectWizardBase.baseVersion);
            }
            xElement = XElement.Parse(_tempXMLData);
            var query = from el in xElement.Elements("Product") where (string)el.Attribute("name") == product select el;
            // First throws when no Product has this name, and the exception ends the conversion in
            // the caller's catch.
            var productElement = query.First();
            var assembliesElement = productElement.Element("assemblies");

            // A product with no assemblies element or no References element adds nothing.
            if (assembliesElement != null && productElement.Element("References") != null)
            {
                referenceElement = productElement.Element("References").Elements();

                foreach (XElement element in referenceElement)
                {
                    string assembly = string.Empty;


                    XElement refElement;
                    // For MVC the same version rewrite is applied to the single reference element;
                    // on other platforms the element is used as it is.
                    if (platformName == TargetPlatform.MVC)
                    {
                        string temp1 = element.ToString();
                        temp1 = isMVC5 ? temp1 : temp1.Replace(_projectWizardBase.baseClassicVersion, _projectWizardBase.baseVersion);
                        refElement = XElement.Parse(temp1);
                    }
                    else
                    {
                        refElement = element;
                    }

                    try
                    {
                        assembly = element.Value.Split(',')[0];
                        string version = element.Value.Split(',')[1];
                        string fxVersion = version.Split('=')[1];
                        // AdomdClient is taken from the platform's Resources\Assemblies folder
                        // without an existence check; for the MVC platform the path is an empty
                        // string.
                        if (assembly.Contains("AdomdClient"))
                        {
                            string assemblyLoaction = platformName == TargetPlatform.ASPNET ? _projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET\Resources\Assemblies\" + assembly + ".dll" :
                            platformName == TargetPlatform.JS ? _projectWizardBase.GetBuildInstalledLocation() + @"Utilities\Extensions\ASP.NET MVC\Resources\Assemblies\" + assembly + ".dll" : string.Empty;
                            if (!assemblies.Contains(assemblyLoaction))
                                assemblies.Add(assemblyLoaction);
                        }
                        else
                        {
                            if (platformName == TargetPlatform.ASPNET)
                            {
                                // Every "400" in the version and in the element text is replaced,
                                // so "400" becomes "450" for net45 and "451" for net451 or net46.
                                string frameworkSuffix = _targetFrameworkVersion == TargetFramework.net40 ? "400" : _targetFrameworkVersion == TargetFramework.net45 ? "450" : "451";
                                fxVersion = fxVersion.Replace("400", frameworkSuffix);
                                string temp1 = element.ToString().Replace("400", frameworkSuffix);
                                refElement = XElement.Parse(temp1);
                            }
                            // GAC mode checks only names containing "Syncfusion", through
                            // AssemblyExist with no folder and type 0; every other reference is
                            // added by name without a check.
                            if (_assembliesFrom == AssembliesFrom.Gac)
                            {
                                int type = 0;
                                if (assembly.Contains("Syncfusion"))
                                {
                                    if (_commonValidation.AssemblyExist(assembly, fxVersion, string.Empty, type, element.Value) == true)
                                    {
                                        // Presence is tested with the original element value,
                                        // while the stored string is refElement.Value, which may
                                        // carry the rewritten version.
                                        if (!assemblies.Contains(element.Value))
                                            assemblies.Add(refElement.Value);
                                    }
                                    else
                                    {
                                        if (!_missingAssemblies.Contains(assembly))
                                            _missingAssemblies.Add(assembly);
                                    }
                                }
                                else
                                {
                                    if (!assemblies.Contains(element.Value))
                                        assemblies.Add(refElement.Value);
                                }
                            }
                            else
                            {
                                // Installed mode resolves folders from the version, framework, MVC
                                // version and platform. Prefixed names containing "mvc" in any
                                // case are checked with AssemblyExist in the MVC folder, other
                                // prefixed names by File.Exists in the base folder, and all other
                                // references are added by name.
                                CommonObjects config = new CommonObjects();
                                string baseAssemblyLocation = config.GetBaseAssembliesInstallLocation(fxVersion, _targetFrameworkVersion, _targetMVCVersion, platformName);
                                string mvcAssemblyLocation = config.GetMVCAssembliesInstallLocation(fxVersion, _targetMVCVersion);
                                int type = 1;
                                if (assembly.Contains("Syncfusion") && assembly.ToLower().Contains("mvc"))
                                {
                                    string assemblyPath = mvcAssemblyLocation + assembly + ".dll";
                                    if (_commonValidation.AssemblyExist(assembly, fxVersion, mvcAssemblyLocation, type, element.Value) == true)
                                    {
                                        if (!assemblies.Contains(assemblyPath))
                                            assemblies.Add(assemblyPath);
                                    }
                                    else
                                    {
                                        if (!_missingAssemblies.Contains(assembly))
                                            _missingAssemblies.Add(assembly);
                                    }
                                }
                                else if (assembly.Contains("Syncfusion") && !assembly.ToLower().Contains("mvc"))
                                {
                                    string assemblyPath = baseAssemblyLocation + assembly + ".dll";
                                    if (System.IO.File.Exists(assemblyPath))
                                    {
                                        if (!assemblies.Contains(assemblyPath))
                                            assemblies.Add(assemblyPath);
                                    }
                                    else
                                    {
                                        if (!_missingAssemblies.Contains(assembly))
                                            _missingAssemblies.Add(assembly);
                                    }
                                }
                                else
                                {
                                    if (!assemblies.Contains(element.Value))
                                        assemblies.Add(refElement.Value);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while checking one reference records its name as missing,
                        // unless the message says it is already in the project, and the loop goes
                        // on with the next reference.
                        if (ex.Message.Contains("already exists in the project."))
                        {
                            continue;
                        }
                        else if (!_missingAssemblies.Contains(assembly))
                        {
                            _missingAssemblies.Add(assembly);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add the entries in to web.config file
        /// </summary>
        /// <param name="product"></param>
        /// <param name="tempXMLData"></param>
        /// <param name="commonObjects"></param>
        /// <param name="assemblies"></param>
        private void AddEntriesInWebConfig(string product, string tempXMLData, CommonObjects commonObjects, List<string> assemblies)
        {
            // The static platform picks the XML source: JS parses the rewritten text passed in,
            // and other platforms reload the file and rewrite only the assemblies fragment below.
            TargetPlatform platformName = ProjectConfigurator.targetPlatform;
            xElement = platformName == TargetPlatform.JS ? XElement.Parse(tempXMLData) : XElement.Load(sXmlPath);
            var query = from el in xElement.Elements("Product") where (string)el.Attribute("name") == product select el;
            // First throws when the product is missing; a product without an assemblies element
            // writes nothing and leaves Web.config untouched.
            XElement productElement = query.First();
            XElement assembliesElement = productElement.Element("assemblies");
            if (assembliesElement != null)
            {
                XElement namespaceElement = productElement.Element("namespaces");
                XElement httpHandlerElement = productElement.Element("httpHandlers");
                XElement handlerElement = productElement.Element("handlers");
                XElement controlsElement = productElement.Element("controls");
                string refElementText = assembliesElement.ToString();
                refElementText = isMVC5 ? refElementText : refElementText.Replace(_projectWizardBase.baseClassicVersion, _projectWizardBase.baseVersion);
                assembliesElement = XElement.Parse(refElementText);
                XElement webconfifElement = XElement.Load(configPath);
                // Razor projects also get the product's namespaces in Views\Web.config; its
                // system.web.webPages.razor/pages/namespaces path must exist, or a
                // NullReferenceException stops the conversion.
                if (isRazor)
                {
                    FindRazorWebConfig();
                    XElement viewconfigElement = XElement.Load(sViewConfig);
                    XElement razorElement = viewconfigElement.Element("system.web.webPages.razor").Element("pages").Element("namespaces");
                    Addhandlers(razorElement, namespaceElement, "namespace");
                    viewconfigElement.Save(sViewConfig);
                }


                // The root config must hold system.web/compilation; an assemblies child is created
                // when absent.
                XElement addAssemblyElement = webconfifElement.Element("system.web").Element("compilation").Element("assemblies");

                if (addAssemblyElement == null)
                {
                    webconfifElement.Element("system.web").Element("compilation").Add(new XElement("assemblies"));
                    addAssemblyElement = webconfifElement.Element("system.web").Element("compilation").Element("assemblies");
                }


                if (platformName != TargetPlatform.ASPNET)
                {
                    // For MVC5, when the serialized config lacks "<assemblies>" text (an empty
                    // element serializes as "<assemblies />"), fixed find strings from
                    // CommonObjects are swapped for text holding the assemblies and namespaces
                    // sections, and the web server section is added when missing. The string is
                    // parsed back, and addAssemblyElement is looked up again because the old
                    // reference belongs to the discarded tree.
                    if (isMVC5)
                    {
                        string webconfigString = webconfifElement.ToString();
                        if (!webconfigString.Contains("<assemblies>"))
                        {
                            if (webconfigString.Contains(commonObjects.MVC5WebConfigFindString45))
                                webconfigString = webconfigString.Replace(commonObjects.MVC5WebConfigFindString45, commonObjects.MVC5WebCofigAssembliesReplaceString45);
                            if (webconfigString.Contains(commonObjects.MVC5WebConfigFindString451))
                                webconfigString = webconfigString.Replace(commonObjects.MVC5WebConfigFindString451, commonObjects.MVC5WebCofigAssembliesReplaceString451);
                            if (webconfigString.Contains(commonObjects.MVC5WebConfigNamespceFindString45))
                                webconfigString = webconfigString.Replace(commonObjects.MVC5WebConfigNamespceFindString45, commonObjects.MVC5WebConfigNamespceReplaceString);
                            // The 4.5.1 namespace text reuses the 4.5 replacement with its
                            // framework value swapped.
                            if (webconfigString.Contains(commonObjects.MVC5WebConfigNamespceFindString451))
                                webconfigString = webconfigString.Replace(commonObjects.MVC5WebConfigNamespceFindString451, commonObjects.MVC5WebConfigNamespceReplaceString.Replace(CommonObjects.webConfigFileTargetFramework45, CommonObjects.webConfigFileTargetFramework451));
                            if (!webconfigString.Contains(commonObjects.MVC5WebVConfigWebServerString))
                                webconfigString = webconfigString.Replace(commonObjects.MVC5WebConfigWebServerFindString, commonObjects.MVC5WebConfigWebServerReplaceString);
                            webconfifElement = XElement.Parse(webconfigString);
                            addAssemblyElement = webconfifElement.Element("system.web").Element("compilation").Element("assemblies");
                        }
                    }

                    XElement pagesNameSpaceName = null;

                    XElement handlerRemove = null;

                    XElement pagesElement = null;

                    // pages/namespaces may be absent; Addhandlers then skips namespaces because
                    // its target is null.
                    pagesElement = webconfifElement.Element("system.web").Element("pages");
                    if (pagesElement != null)
                    {
                        pagesNameSpaceName = pagesElement.Element("namespaces");
                    }

                    // system.webServer must exist; its handlers child is created when missing.
                    handlerRemove = webconfifElement.Element("system.webServer").Element("handlers");

                    XElement handlerElement2 = webconfifElement.Element("system.web").Element("httpHandlers");



                    // system.web/httpHandlers is created and filled only for MVC3 and MVC4; MVC5
                    // gets handlers under system.webServer only.
                    if (!isMVC5)
                    {
                        if (handlerElement2 == null)
                        {
                            webconfifElement.Element("system.web").Add(new XElement("httpHandlers"));
                            handlerElement2 = webconfifElement.Element("system.web").Element("httpHandlers");
                        }
                    }

                    if (handlerRemove == null)
                    {
                        webconfifElement.Element("system.webServer").Add(new XElement("handlers"));
                        handlerRemove = webconfifElement.Element("system.webServer").Element("handlers");
                    }

                    // Any add entry that names a missing assembly is dropped, so config lines
                    // never point at assemblies that were not found.
                    foreach (var assembly in assemblies)
                    {

                        List<XElement> el = assembliesElement.Descendants("add").ToList();
                        foreach (var elem in el)
                        {
                            string value = elem.ToString();
                            if (value.Contains(assembly + ","))
                            {
                                elem.Remove();
                            }
                        }
                    }

                    // Each call merges one fragment and judges duplicates by the given attribute:
                    // assemblies by assembly, namespaces by namespace, and handlers by type.
                    Addhandlers(addAssemblyElement, assembliesElement, "assembly");
                    Addhandlers(pagesNameSpaceName, namespaceElement, "namespace");
                    Addhandlers(handlerRemove, handlerElement, "type");
                    if (!isMVC5)
                        Addhandlers(handlerElement2, httpHandlerElement, "type");
                }
                else
                {
                    // ASP.NET drops the same missing-assembly entries, then writes assemblies and
                    // controls with every "400" replaced by the framework suffix.
                    foreach (var assembly in assemblies)
                    {
                        List<XElement> el = assembliesElement.Descendants("add").ToList();
                        foreach (var elem in el)
                        {
                            string value = elem.ToString();
                            if (value.Contains(assembly + ","))
                            {
                                elem.Remove();
                            }
                        }
                    }
                    // The ASP.NET framework suffix here matches the reference rewrite in
                    // SearchAssembly: net451 and net46 both give 451.
                    string version = _targetFrameworkVersion == TargetFramework.net40 ? "400" : _targetFrameworkVersion == TargetFramework.net45 ? "450" : "451";
                    string temp1 = assembliesElement.ToString().Replace("400",version);
                    Addhandlers(addAssemblyElement,XElement.Parse(temp1), "assembly");
                    XElement pages = null;
                    XElement controls = null;
                    // pages and pages/controls are created when absent.
                    pages = webconfifElement.Element("system.web").Element("pages");
                    if(pages==null)
                    {
                        webconfifElement.Element("system.web").Add(new XElement("pages"));
                        pages = webconfifElement.Element("system.web").Element("pages");
                    }

                    controls = webconfifElement.Element("system.web").Element("pages").Element("controls");
                    if (controls == null)
                    {
                        webconfifElement.Element("system.web").Element("pages").Add(new XElement("controls"));
                        controls = webconfifElement.Element("system.web").Element("pages").Element("controls");
                    }

                    string temp = null;


                    // Controls are added only when the current controls section has no text
                    // containing "Syncfusion", so a later conversion adds none, even for other
                    // products.
                    if (controlsElement != null && (!controls.ToString().Contains("Syncfusion")))
                    {
                        temp = controlsElement.ToString();
                        temp = temp.Replace("400",version);
                        Addhandlers(controls, XElement.Parse(temp), "control");
                    }
                }
                // Each product call loads and saves Web.config on its own, so earlier products'
                // entries are on disk before the next call reads the file.
                webconfifElement.Save(configPath);
            }
        }

        /// <summary>
        /// Adds each element is not existing in config file
        /// </summary>
        /// <param name="destElement"></param>
        /// <param name="srcElement"></param>
        /// <param name="attr"></param>
        private void Addhandlers(XElement destElement, XElement srcElement, string attr)
        {
            // Copies each child of srcElement into destElement unless it is already present. A
            // child counts as present when a destination child has the same attr value, or when a
            // destination child has the same name attribute and the source child's first attribute
            // is neither "GET,HEAD" nor "*". For example, a source <add verb="*" name="h"/> is
            // still added beside an existing name "h" with a different type. A null source or
            // destination does nothing.
            if (srcElement != null)
            {
                List<XElement> srcElementList = srcElement.Elements().ToList();
                srcElementList.ForEach(x =>
                {
                    if (destElement != null && destElement.Elements() != null)
                    {
                        bool isExist = false;
                        destElement.Elements().ToList().ForEach(p => { if (p != null && p.Attribute(attr) != null && x != null && x.Attribute(attr) != null && p.Attribute(attr).Value == x.Attribute(attr).Value) { isExist = true; } });
                        if (!isExist)
                        {
                            foreach (var item in destElement.Elements().ToList())
                            {
                                // Reads x's name attribute whenever a destination child has one,
                                // so source children are expected to carry a name in that case.
                                if (item.Attribute("name") != null && item.Attribute("name").Value.Equals(x.Attribute("name").Value))
                                {
                                    if (!x.FirstAttribute.Value.Equals("GET,HEAD") && !x.FirstAttribute.Value.Equals("*"))
                                    {

                                        isExist = true;
                                    }
                                }
                            }
                            // remove elements go to the front so that they come before the add
                            // entries; all others are appended at the end.
                            if (!isExist && x.Name.LocalName.Equals("remove"))
                            {
                                destElement.AddFirst(x);
                            }
                            if (!isExist && !x.Name.LocalName.Equals("remove"))
                            {
                                destElement.Add(x);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Finds the views config file
        /// </summary>
        private void FindRazorWebConfig()
        {
            // Looks only in a top-level Views folder of _projectItems; when several Web.config
            // items match, the last one wins, and when none is found sViewConfig keeps its earlier
            // value, which is null on a fresh instance, so the load that follows fails.
            foreach (ProjectItem item in _projectItems)
            {
                if (item.Name == "Views")
                {
                    foreach (ProjectItem node in item.ProjectItems)
                    {
                        if (node.Name == "Web.config")
                        {
                            string viewPath = node.Properties.Item("FullPath").Value.ToString();
                            sViewConfig = viewPath;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Edit the appsetting nodes in web.config
        /// </summary>
        /// <param name="commonObjects"></param>
        /// <param name="webConfigPath"></param>
        internal void KeyValuePairReference(CommonObjects commonObjects, string webConfigPath)
        {
            // Makes sure appSettings exists and saves the file before InsertKeyValuePair reopens
            // it with XmlDocument, which needs that element to append to; nothing more is written
            // when DesktopTheme is null or empty.
            XElement webconfigElement = XElement.Load(webConfigPath);
            //For handling the config file containing the <appSettings> element.
            XElement appSettings = webconfigElement.Element("appSettings");
            if (appSettings == null)
            {
                webconfigElement.Add(new XElement("appSettings"));
                appSettings = webconfigElement.Element("appSettings");
                webconfigElement.Save(webConfigPath);
            }
            if (!string.IsNullOrEmpty(commonObjects.DesktopTheme))
            {
                this.InsertKeyValuePair("SyncfusionTheme", commonObjects.DesktopTheme, webConfigPath);
            }


        }



        /// <summary>
        /// Adds the "add key & value" node to web.config. 
        /// </summary>
        /// <param name="key">KeyName</param>
        /// <param name="value">KeyValue</param>
        /// <param name="configPath">Webconfig path</param>
        private void InsertKeyValuePair(string key, string value, string configPath)
        {
            // The presence test looks for "SyncfusionTheme" in the raw file text, not for the key
            // argument. When it is found, the first appSettings child containing that text is
            // removed by deleting its OuterXml from the root's inner XML, and a fresh add element
            // is appended. Setting InnerXml rebuilds the child nodes, so the loop must stop right
            // after.
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver means no external resources, such as DTDs, are fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(configPath);
            if (!File.ReadAllText(configPath).Contains("SyncfusionTheme"))
                this.RegisterAppKeys(xmlDoc, key, value);
            else
            {
                XmlNode xmlnode = xmlDoc.SelectSingleNode("//appSettings");
                foreach (XmlNode node in xmlnode.ChildNodes)
                {
                    if (node.OuterXml.Contains("SyncfusionTheme"))
                    {
                        xmlDoc.DocumentElement.InnerXml = xmlDoc.DocumentElement.InnerXml.Replace(node.OuterXml, string.Empty);
                        this.RegisterAppKeys(xmlDoc, key, value);
                        break;
                    }
                }
            }
            xmlDoc.Save(configPath);
        }

        private void RegisterAppKeys(XmlDocument configDocument, string key, string value)
        {
            // Appends <add key="..." value="..."/> to the first appSettings element anywhere in
            // the document; that element must exist, which KeyValuePairReference ensures.
            XmlNode appKeysNode = configDocument.SelectSingleNode("//appSettings");
            XmlNode node = configDocument.CreateElement("add");
            XmlAttribute keyAttribute = configDocument.CreateAttribute("key");
            XmlAttribute valueAttribute = configDocument.CreateAttribute("value");
            keyAttribute.Value = key;
            valueAttribute.Value = value;
            node.Attributes.Append(keyAttribute);
            node.Attributes.Append(valueAttribute);
            appKeysNode.AppendChild(node);
        }

        #region Framework version

        /// <summary>
        /// Gets the .net framework version.
        /// </summary>
        /// <param name="projectFilePath"></param>
        /// <returns></returns>
        public string GetFrameworkversion(string projectFilePath)
        {
            // Reads TargetFrameworkVersion elements in the MSBuild 2003 namespace, and the last
            // one wins when there are several. A project without one, or without that namespace,
            // returns an empty string, which the constructor maps to net46.
            var xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(projectFilePath);
            string version = string.Empty;
            var el = XElement.Load(projectFilePath);
            var nsManager = new XmlNamespaceManager(xmldoc.NameTable);
            nsManager.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");
            foreach (XmlNode node in xmldoc.SelectNodes("//x:TargetFrameworkVersion", nsManager))
            {
                version = node.InnerText.ToString();

            }
            return version;
        }

        #endregion
        #endregion

        #region Addingsource file
        ///<summary>
        ///It copies the embedded files into the project directory.
        ///</summary>
        ///<param name="targetFolder">The folder inside the project to which the files are added</param>
        ///<param name="sourceFileName">The name of the embedded file to be copied</param>
        ///<param name="language">The language of the project</param>
        internal void AddEmbeddedFiles(string targetFolder, string sourceFileName, MVCProjectLanguage language)
        {

            // Every manifest resource whose name contains sourceFileName is handled, so a name
            // that also appears inside other resource names can match several of them.
            foreach (var name in GetType().Assembly.GetManifestResourceNames())
            {

                if (name.Contains(sourceFileName))
                {

                    string tempPath;
                    // Each resource goes into its own new temporary folder, so AppendAllText
                    // always starts a new file.
                    tempPath = GetTemporaryDirectory() + "\\" + ExtractFileName(name);
                    var resourceStream = GetType().Assembly.GetManifestResourceStream(name);
                    var reader = new StreamReader(resourceStream);
                    // Site.Master text is adjusted for the language: for VB, "C#" becomes "VB" and
                    // "@;" is removed; for C#, "@;" becomes ";". Other files are copied unchanged.
                    if (sourceFileName == "Site.Master" && language == MVCProjectLanguage.VB)
                    {
                        File.AppendAllText(tempPath, reader.ReadToEnd().Replace("C#", "VB").Replace("@;", string.Empty));
                    }
                    else if (sourceFileName == "Site.Master" && language == MVCProjectLanguage.CSharp)
                    {
                        File.AppendAllText(tempPath, reader.ReadToEnd().Replace("@;", ";"));
                    }
                    else
                    {
                        File.AppendAllText(tempPath, reader.ReadToEnd());
                    }
                    reader.Close();
                    ProjectItem projectItem = null;
                    try
                    {
                        // Walks the folder path one segment at a time, so Views\Shared visits
                        // Views and then Shared. _projectItems is narrowed at each step and left
                        // at the target folder, which is where AddFromFileCopy adds the file and
                        // where later MasterPage searches start.
                        foreach (string str in (targetFolder).Split('\\'))
                        {
                            projectItem = this.GetProjectItem(_project, projectItem, str);
                            _projectItems = _projectItems.Item(str).ProjectItems;
                        }
                        // FileNames[1] is the folder's path on disk, and the relative path is
                        // searched in the project file text, so a file already listed there is not
                        // added again.
                        string destinationpath = projectItem.FileNames[1] + ExtractFileName(name);
                        string relativeComparisionPath = targetFolder + "\\" + ExtractFileName(name);
                        if (!this.IsFileExistInProject(relativeComparisionPath))
                        {
                            // A file on disk with the same name but not listed in the project is
                            // deleted so that AddFromFileCopy can place the resource copy there.
                            if (File.Exists(destinationpath))
                            {
                                File.Delete(destinationpath);
                            }
                            _projectItems.AddFromFileCopy(tempPath);
                        }
                        System.IO.File.Delete(tempPath);
                    }
                    catch (Exception ex)
                    {
                        // On any failure the temp file is deleted and the message is shown, and no
                        // further resources are processed.
                        System.IO.File.Delete(tempPath);
                        MessageBox.Show(ex.Message);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Creates a folder with a random name under the user's temp path; only the file inside it
        /// is deleted later, not the folder.
        /// </summary>
        internal string GetTemporaryDirectory()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Checks File Existing in the Project
        /// and this is done for Avoiding Duplicate Item Entries in Project File
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal bool IsFileExistInProject(string fileName)
        {
            // The project file is read as plain text and searched for the relative path, such as
            // Views\Shared\Site.Master, so any occurrence of that text counts as present.
            string projectContent = File.ReadAllText(_project.FullName);
            return projectContent.Contains(fileName);
        }

        internal string ExtractFileName(string resourcepath)
        {
            // The file name starts two characters after the first underscore in the resource name,
            // so the file name may hold underscores itself. For example, "a_xSite.Master" gives
            // "Site.Master" and "a_x_Layout.cshtml" gives "_Layout.cshtml".
            return (resourcepath.Substring(resourcepath.IndexOf('_') + 2, resourcepath.Length - (resourcepath.IndexOf('_') + 2)));
        }
        /// <summary>
        /// Looks up folderName among the project's root items when pitem is null, otherwise among
        /// pitem's children; a missing name yields null instead of an exception.
        /// </summary>
        internal ProjectItem GetProjectItem(EnvDTE.Project project, ProjectItem pitem, string folderName)
        {
            try
            {
                if (pitem == null)
                {
                    return project.ProjectItems.Item(folderName);
                }
                return pitem.ProjectItems.Item(folderName);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region __Handlers__
        /// <summary>
        /// Picks one page to edit in this order: the ASPX master, then the C# Razor layout for C#
        /// projects, then the VB Razor layout for any language. MasterPage searches _projectItems,
        /// which AddEmbeddedFiles may have narrowed to Views\Shared.
        /// </summary>
        private void UpdateMasterPage(CommonObjects commonObjects, List<string> products)
        {
            bool isCS = false;
            if (commonObjects.SelectedLanguage == ProjectGUIDCollection.CSharpLanguage)
            {
                isCS = true;
            }
            else
            {
                isCS = false;
            }
            ProjectItem masterPage = null;
            if (this.MasterPage(commonObjects.ASPXDesktopMaster) != null)
            {
                masterPage = this.MasterPage(commonObjects.ASPXDesktopMaster);
            }
            else if (isCS && this.MasterPage(commonObjects.CSharpRazorDesktopMaster) != null)
            {
                masterPage = this.MasterPage(commonObjects.CSharpRazorDesktopMaster);
            }
            else if (this.MasterPage(commonObjects.VBRazorDesktopMaster) != null)
            {
                masterPage = this.MasterPage(commonObjects.VBRazorDesktopMaster);
            }
            if (masterPage != null)
            {
                this.WriteContentinMasterPage(masterPage, isCS, commonObjects, products);
            }
        }

        /// <summary>
        /// Builds the new page text in several passes and writes it once at the end.
        /// </summary>
        private void WriteContentinMasterPage(ProjectItem masterPage, bool isCS, CommonObjects commonObjects, List<string> products)
        {
            string filePath = masterPage.Properties.Item("FullPath").Value.ToString();
            StreamReader reader = new StreamReader(filePath);
            string readString = reader.ReadToEnd().ToString();
            reader.Close();
            string editedString = string.Empty;
            string refstringBody = "</body>";
            int bodyIndex = readString.IndexOf(refstringBody);
            string scriptManagerString = this.GetScriptManager(isRazor, isCS, commonObjects);
            string refstring = "Syncfusion().ScriptManager()";
            if (!readString.Contains(refstring))
            {
                // The script manager goes just before </body> unless its call text is already
                // present; the page must contain </body>, since IndexOf would return -1 and Insert
                // would throw.
                editedString = readString.Insert(bodyIndex, scriptManagerString);
            }
            else
            {
                editedString = readString;
            }


            string headstring = "</head>";
            // headindex comes from the text as read, and the script manager went in after </head>,
            // so the offset is still correct. Both Ajax includes are inserted at the same offset,
            // so the MicrosoftAjax.js line lands before the MicrosoftMvcAjax.js line. MVC4 pages
            // get neither, and the stored templates use '|' in place of '"'.
            int headindex = readString.LastIndexOf(headstring);
            if (!editedString.Contains("MicrosoftMvcAjax.js") && !isMVC4)
            {
                if (!isRazor)
                {
                    editedString = editedString.Insert(headindex, commonObjects.AspxJSMVCAjax.Replace('|', '"'));
                }
                else
                {
                    editedString = editedString.Insert(headindex, commonObjects.RazorJSMVCAjax.Replace('|', '"'));
                }
            }
            if (!editedString.Contains("MicrosoftAjax.js") && !isMVC4)
            {
                if (!isRazor)
                {
                    editedString = editedString.Insert(headindex, commonObjects.AspxJSAjax.Replace('|', '"'));
                }
                else
                {
                    editedString = editedString.Insert(headindex, commonObjects.RazorJSAjax.Replace('|', '"'));
                }
            }

            // The style manager goes right after the first tag matching <head...>; with no match
            // it goes at the start of the text.
            Regex regex = new Regex("<\\s*head.*?>");
            MatchCollection matchCollection = regex.Matches(editedString);
            int styleManagerIndex = 0;
            if (matchCollection.Count > 0)
            {
                styleManagerIndex = editedString.IndexOf(matchCollection[0].ToString());
                styleManagerIndex = styleManagerIndex + matchCollection[0].ToString().Length;
            }

            string styleManagerString = this.GetStyleManager(isRazor, isCS, commonObjects);
            string refstringstyleManager = "Syncfusion().StyleManager()";
            string refstringstyleManagervalue = "Syncfusion.StyleManager";
            if (!editedString.Contains(refstringstyleManager) && !editedString.Contains(refstringstyleManagervalue))
            {
                // For Tools, Grid, Chart and Schedule, a ComponentType registration is inserted
                // before the Site.css entry in the template, with Tools using Accordion. For
                // example, a C# project with Grid gets "s.Add(ComponentType.Grid); " before
                // s.Add("~/Content/Site.css"). The template must hold that Site.css text, or
                // Insert throws.
                foreach (string item in products)
                {
                    if (item.Equals("Tools") || item.Equals("Grid") || item.Equals("Chart") || item.Equals("Schedule"))
                    {
                        string controlType;
                        controlType = (item.Equals("Tools")) ? "Accordion" : item;
                        if (!editedString.Contains("ComponentType." + controlType))
                        {
                            int index;
                            string textToinsert;
                            if (commonObjects.SelectedLanguage != ProjectGUIDCollection.CSharpLanguage)
                            {
                                index = styleManagerString.IndexOf("\r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\"))");
                                textToinsert = "\r\nstyleManager.Register(Function(s) s.Add(ComponentType." + controlType + ")) ";
                            }
                            else
                            {
                                index = styleManagerString.IndexOf("s.Add(\"~/Content/Site.css\")");
                                textToinsert = "s.Add(ComponentType." + controlType + "); ";
                            }
                            styleManagerString = styleManagerString.Insert(index, textToinsert);
                        }
                    }
                }
                editedString = editedString.Insert(styleManagerIndex, styleManagerString);
            }
            else
            {
                editedString = readString;
            }

            // When compression was chosen, the stored false forms of the compress settings are
            // swapped for the true forms; C# has one style setting, while VB has a combine setting
            // and a minify setting.
            if (isCS)
            {
                editedString = editedString.Replace(commonObjects.CSharpStyleCompressFalse, commonObjects.IsCompressStyle ? commonObjects.CSharpStyleCompressTrue : commonObjects.CSharpStyleCompressFalse);
                editedString = editedString.Replace(commonObjects.ScriptCompressFalse, commonObjects.IsCompressScript ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
            }
            else
            {
                editedString = editedString.Replace(commonObjects.VBStyleCombineFalse, commonObjects.IsCompressStyle ? commonObjects.VBStyleCombineTrue : commonObjects.VBStyleCombineFalse);
                editedString = editedString.Replace(commonObjects.VBStyleMinifyFalse, commonObjects.IsCompressStyle ? commonObjects.VBStyleMinifyTrue : commonObjects.VBStyleMinifyFalse);
                editedString = editedString.Replace(commonObjects.ScriptCompressFalse, commonObjects.IsCompressScript ? commonObjects.ScriptCompressTrue : commonObjects.ScriptCompressFalse);
            }

            // Removes the stored CSS content script lines for both ASPX and Razor from the page.
            string findString = commonObjects.CSSAspxContentScript.Replace('|', '"');
            string findString1 = commonObjects.CSSRazorContentScript.Replace('|', '"');
            editedString = editedString.Replace(findString, string.Empty);
            editedString = editedString.Replace(findString1, string.Empty);
            System.IO.File.WriteAllText(filePath, editedString);
        }

        /// <summary>
        /// Selects the template by language and view engine; with script compression on, every
        /// "false" in that template text becomes "true".
        /// </summary>
        private string GetScriptManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string scriptManagerString = string.Empty;
            if (isCS)
            {
                if (isRazor)
                {
                    scriptManagerString = commonObjects.IsCompressScript ? commonObjects.CSharpRazorScriptMangerScript.Replace("false", "true") : commonObjects.CSharpRazorScriptMangerScript;
                }
                else
                {
                    scriptManagerString = commonObjects.IsCompressScript ? commonObjects.CSharpASPXScriptMangerScript.Replace("false", "true") : commonObjects.CSharpASPXScriptMangerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    scriptManagerString = commonObjects.IsCompressScript ? commonObjects.VBRazorcriptManagerScript.Replace("false", "true") : commonObjects.VBRazorcriptManagerScript;
                }
                else
                {
                    scriptManagerString = commonObjects.IsCompressScript ? commonObjects.VBASPXScriptManagerScript.Replace("false", "true") : commonObjects.VBASPXScriptManagerScript;
                }
            }
            return scriptManagerString;
        }

        /// <summary>
        /// Selects the template by language and view engine; with style compression on, every
        /// "false" in that template text becomes "true".
        /// </summary>
        private string GetStyleManager(bool isRazor, bool isCS, CommonObjects commonObjects)
        {
            string styleManagerString = string.Empty;
            if (isCS)
            {
                if (isRazor)
                {
                    styleManagerString = commonObjects.IsCompressStyle ? commonObjects.CSharpRazorStyleManagerScript.Replace("false", "true") : commonObjects.CSharpRazorStyleManagerScript;
                }
                else
                {
                    styleManagerString = commonObjects.IsCompressStyle ? commonObjects.CSharpASPXStyleManagerScript.Replace("false", "true") : commonObjects.CSharpASPXStyleManagerScript;
                }
            }
            else
            {
                if (isRazor)
                {
                    styleManagerString = commonObjects.IsCompressStyle ? commonObjects.VBRazorStyleManagerScript.Replace("false", "true") : commonObjects.VBRazorStyleManagerScript;
                }
                else
                {
                    styleManagerString = commonObjects.IsCompressStyle ? commonObjects.VBASPXStyleManagerScript.Replace("false", "true") : commonObjects.VBASPXStyleManagerScript;
                }
            }
            return styleManagerString;
        }

        #endregion
        /// <summary>
        /// Static, so it is shared across instances; WriteContentinMasterPage reads it and the
        /// constructor resets it.
        /// </summary>
        public static bool isMVC4;
        /// <summary>
        /// Set only when the project type GUID matches neither MVC3 nor MVC4.
        /// </summary>
        public bool isMVC5;
        /// <summary>
        /// Set in ConvertToSyncfusionMVC for JS and ASP.NET when every selected product is a tools
        /// product; it decides between the Common and Common-Tools entries.
        /// </summary>
        private bool _isPureToolsProject;
        private bool _isPureUniqProject;
    }


}
