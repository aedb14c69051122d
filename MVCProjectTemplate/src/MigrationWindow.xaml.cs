/*
 * Migrates a Visual Studio web project's Syncfusion assembly references, Web.config entries and
 * copied script, theme and wcf files to the version chosen in the cmbversion list. The parameter
 * constructor calls GetProjectData to store the project, its target framework and its project file
 * text. The Convert command then runs MigrateProject, which optionally backs up the folder,
 * derives version strings from the selection and the System.Web.Mvc reference, and calls
 * missingAssemblies to sort matched references into found and missing. Once the user accepts any
 * missing ones, it removes the old references, refreshes files, saves Web.config and calls Migrate
 * on the project file and then on Web.config to rewrite version text and re-add references. Fields
 * such as _defaultversion, mvcAssemblyVersion, _subversion, assemblies, _missingAssemblies and
 * assemblyFrom carry state between these steps, so missingAssemblies must follow the version
 * computation and Migrate must follow missingAssemblies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;
using EnvDTE;
using MVCProjectWiardBase;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Syncfusion.Windows.Tools.Controls;
using VSLangProj;
using Microsoft.Win32;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for MigrationWindow.xaml
    /// </summary>
    public partial class MigrationWindow : ChromelessWindow
    {
        #region Fields

        /// <summary>
        /// The EnvDTE project being migrated, set by GetProjectData. Its FullName serves as the
        /// project file path, and its Object is cast to VSProject to reach References.
        /// </summary>
        Project _project;

        /// <summary>
        /// To Get Full FileName Of the selected Assembly
        /// </summary>
        string _assemblyFullName = string.Empty;

        /// <summary>
        /// selected version as 2
        /// </summary>
        string _mvc2_version = string.Empty;

        /// <summary>
        /// selected version as 3
        /// </summary>
        string _mvc3_version = string.Empty;

        string mvcAssemblyVersion;
        /// <summary>
        /// selected version as 4
        /// </summary>
        string _mvc4_version = string.Empty;

        /// <summary>
        /// Becomes true when any Web.config assembly entry mentions Syncfusion.Theme.Base. It is
        /// only ever assigned true, so once set it stays true for the life of the window and the
        /// Theme.Base config entry is not added again.
        /// </summary>
        bool bisExist;

        /// <summary>
        /// to store the new assembly version
        /// </summary>
        string _defaultversion = string.Empty;

        /// <summary>
        /// project mvc version
        /// </summary>
        string _mvcprojectversion = string.Empty;

        string version;

        /// <summary>
        /// To return the MatchCollection of Sync Assemblies
        /// </summary>
        static MatchCollection _synMatches;

        /// <summary>
        /// To Return the AssemblyName
        /// </summary>
        string assemblyName = string.Empty;

        /// <summary>
        /// Label handed to MissedAssembliesDialog saying where assemblies were looked for, either
        /// "GAC" or "Installed".
        /// </summary>
        string assemblyLocation = string.Empty;
        /// <summary>
        /// Declared the variable to hold the version from the config.
        /// </summary>
        string currentVersion = string.Empty;

        /// <summary>
        ///  Declared the Instance for common validations class.
        /// </summary>
        CommonValidations _commonValidations = new CommonValidations();

        /// <summary>
        /// indicates whether the project references MVC5
        /// </summary>
        bool isMVC5Project = false;

        #region WPF command

        public static readonly RoutedCommand ConvertCommand = new RoutedCommand("ConvertCommand", typeof(MigrationWindow));
        public static readonly RoutedCommand CancelCommand = new RoutedCommand("CancelCommand", typeof(MigrationWindow));

        #endregion

        /// <summary>
        /// Upper bound on the digit count of the second version component, spliced into "[\d]{1,n}"
        /// in the version regexes. With "3", "12.4400.0.24" does not match at all, because after
        /// "440" comes another digit instead of a dot. MigrateProject sets it to "4" on non-ASPNET
        /// platforms, and Migrate raises it to "5" when a match contains "11.4".
        /// </summary>
        string _subversion = "3";
        /// <summary>
        /// Helper used for status bar text, the product install location, directory copies and text
        /// replacement inside files.
        /// </summary>
        ProjectWizardBase _projectWizardBase = new ProjectWizardBase();

        /// <summary>
        /// Names of matched references that AssemblyExist could not find for the target version.
        /// GetProjectData creates it, missingAssemblies fills it, and its count decides whether the
        /// missing-assemblies dialog appears.
        /// </summary>
        List<string> _missingAssemblies;
        /// <summary>
        /// Maps an assembly name to the full reference string to add. It is rebuilt on each
        /// missingAssemblies call from the assemblies AssemblyExist found, and Migrate reads it to
        /// add references.
        /// </summary>
        Dictionary<string, string> assemblies;
        /// <summary>
        /// string value to get target framework version from project file.
        /// </summary>
        string targetProjectFrameworkVersion = string.Empty;

        /// <summary>
        /// string value to get project file contents of the current project.
        /// </summary>
        string projectFileContents = string.Empty;

        /// <summary>
        /// string value to get assembly version based on the project MVC version.
        /// </summary>
        string assemblyVersion = string.Empty;
        /// <summary>
        /// Names of Syncfusion references that missingAssemblies found in the project.
        /// MigrateProject removes each of them before Migrate adds the new-version references.
        /// </summary>
        List<string> removableAssemblies = new List<string>();
        /// <summary>
        /// Number of missing assemblies from the latest missingAssemblies run. Zero lets migration
        /// proceed without asking; a positive value also triggers removal of their Web.config
        /// entries.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Suffix for the numbered backup folder. It is shared by all windows in the process and
        /// incremented after each completed migration, so later backups in the same session get
        /// higher numbers.
        /// </summary>
        static int backIncr = 1;
        /// <summary>
        /// The user's answer from the missing-assemblies dialog; it is read only when some
        /// assemblies are missing.
        /// </summary>
        bool migrate = false;
     
        /// <summary>
        /// Where assemblies are resolved from, set by missingAssemblies from
        /// MigrationConfigurations.assembliesFromGac. InstalledLocation adds references by .dll
        /// path under the install folder. Gac adds them by full name and later strips HintPath
        /// elements.
        /// </summary>
        AssembliesFrom assemblyFrom;
        bool isAssemblyFound = false;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor for the MigrationWindow
        /// </summary>
        public MigrationWindow()
        {
            // Builds only the UI and stores no project, so GetProjectData must be called before
            // the Convert command runs, since MigrateProject reads _project.
            InitializeComponent();
        }

        /// <summary>
        /// Parametic Constructor for the MigrationWindow
        /// </summary>
        /// <param name="Project">Active Project where to be migrated</param>
        /// <param name="platformName">Platform Name</param>
        public MigrationWindow(EnvDTE.Project Project, PlatFormName platformName)
        {
            this.InitializeComponent();
            // The error text stays hidden until cmbversion_SelectionChanged finds a selection that
            // cannot target an MVC5 project.
            this.ErrorMessage.Visibility = Visibility.Collapsed;
            GetProjectData(Project,platformName);
        }
        #endregion
        #region UI Events
        /// <summary>
        /// checks whether a version is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_CanExecute_1(object sender, CanExecuteRoutedEventArgs e)
        {
            // Convert is enabled only when an item is selected. MigrateProject, missingAssemblies,
            // Migrate and GetInstallLocation all call SelectedItem.ToString() without a null
            // check.
            e.CanExecute = !(cmbversion.SelectedIndex==-1);
        }

        /// <summary>
        /// convert button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommandBinding_Executed_1(object sender, ExecutedRoutedEventArgs e)
        {
            // MigrateProject closes the window when it finishes or when the user declines, but
            // returns with the window open when Web.config has no assemblies section.
            MigrateProject();
        }
        
        #endregion
        #region Methods
        /// <summary>
        /// method to get Project details from the main() method
        /// </summary>
        /// <param name="Project">Project details</param>
        /// <param name="PlatformName">Platform Name</param>
        public void GetProjectData(EnvDTE.Project Project, PlatFormName PlatformName)
        {
            // The platform goes into the static MigrationConfigurations, where MigrateProject,
            // missingAssemblies and Migrate read it to choose between the ASPNET, MVC and
            // MVCClassic paths.
            MigrationConfigurations.platformName = PlatformName;
            this.DataContext = new MigrationModel();

            this._project = Project;
            // A value such as "v4.5", or empty when the project has none. MigrateProject uses it
            // to pick the ASPNET version suffix.
            this.targetProjectFrameworkVersion = GetFrameworkversion(this._project.FullName);
            // Raw project file text kept for cmbversion_SelectionChanged, which searches it for an
            // MVC5 reference.
            this.projectFileContents = File.ReadAllText(_project.FullName);
            // A fresh list per project; missingAssemblies appends to it without clearing it.
            _missingAssemblies = new List<string>();
        }
        /// <summary>
        /// To Migrate the Synfusion assemblies in the project file
        /// </summary>
        public void MigrateProject()
        {
            _projectWizardBase.SetVSStatusbarMessage("Migrating the project...");
            List<XElement> ListOfNugetReferenceWCFServices = new List<XElement>();

            // The dynamic conversion to VSProject is checked at run time, so a project whose
            // Object is not a VSLangProj project throws here.
            dynamic proj = _project.Object;
            VSProject currentActiveProject = proj;
            // Product description XML under the install location, read only in the wcf branch for
            // newer versions. The ASPNET platform uses its own file.
            var sourceFile = _projectWizardBase.GetBuildInstalledLocation() +  "\\Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files\\SyncProductsJS.xml";
            if (MigrationConfigurations.platformName == PlatFormName.ASPNET)
                sourceFile = _projectWizardBase.GetBuildInstalledLocation() +  "\\Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files\\SyncProductsASPNET.xml";

            string _activeProjectPath;
            string _backupProjectPath;

            // With backup checked, the whole project folder is copied into a Backup subfolder. If
            // Backup already exists, Backup plus backIncr is used instead, and any folder with
            // that name is deleted first, so DirectoryCopy always writes into a new folder.
            // Example: with Backup present and backIncr at 1, the copy goes to Backup1 and
            // replaces any earlier Backup1.
            if (chkbackup.IsChecked.Value)
            {
                _activeProjectPath = _project.FullName.Substring(0, _project.FullName.LastIndexOf('\\'));
                _backupProjectPath = _project.FullName.Substring(0, _project.FullName.LastIndexOf('\\')) + @"\Backup";
                if (System.IO.Directory.Exists(_backupProjectPath))
                {
                    _backupProjectPath = _project.FullName.Substring(0, _project.FullName.LastIndexOf('\\')) + @"\Backup" + backIncr;
                    if (System.IO.Directory.Exists(_backupProjectPath))
                    {
                        System.IO.Directory.Delete(_backupProjectPath, true);
                    }
                }
                DirectoryCopy(_activeProjectPath, _backupProjectPath, true);
            }

            // Looks up the Web.config item across the solution and reads its disk path from the
            // FullPath property.
            EnvDTE.ProjectItem webConfigFile = _project.DTE.Solution.FindProjectItem("Web.config");
            string webConfigFilePath = (string)webConfigFile.Properties.Item("FullPath").Value;
            XElement root = XElement.Load(webConfigFilePath);
            // Element returns null for a missing child, so a Web.config without system.web or
            // compilation throws here. Only a missing assemblies element reaches the message and
            // return below, which leave everything unchanged apart from any backup.
            XElement assembliesElement = root.Element("system.web").Element("compilation").Element("assemblies");
            if (assembliesElement == null)
            {
                MessageBox.Show("No Syncfusion Assemblies can be found in this project.", "Syncfusion Assemblies cannot be migrated");
                return;
            }
            if (MigrationConfigurations.platformName != PlatFormName.ASPNET)
            {
                VSLangProj.Reference mvcVersion = currentActiveProject.References.Find("System.Web.Mvc");
                _mvcprojectversion = mvcVersion.Version.ToString();
                _mvcprojectversion = _mvcprojectversion.StartsWith("3") ? "MVC3" : _mvcprojectversion.StartsWith("4") ? "MVC4" : "MVC5";
                mvcAssemblyVersion = cmbversion.SelectedItem.ToString();
                string majorMinor = mvcAssemblyVersion.Substring(0, 4);
                majorMinor = majorMinor.Replace(".", string.Empty);
                int selectedVersion = 0;
                int.TryParse(majorMinor, out selectedVersion);
                currentVersion = GetFrameworkversion(_project.FullName);
                if (selectedVersion >= 114)
                {
                    switch (_mvcprojectversion)
                    {
                        case "MVC3":
                            _defaultversion = mvcAssemblyVersion.Insert(4, "400");
                            break;
                        case "MVC4":
                            _defaultversion = mvcAssemblyVersion.Insert(4, "400");
                            break;
                        case "MVC5":
                            _defaultversion = mvcAssemblyVersion.Insert(4, "450");
                            isMVC5Project = true;
                            break;
                    }

                    // The inserted digits make the second component four digits long, so the
                    // version regex must allow four.
                    _subversion = "4";
                }
                else if (selectedVersion >= 112)
                {
                    _defaultversion = currentVersion == "v4.0"?  mvcAssemblyVersion.Insert(4, "040"): mvcAssemblyVersion.Insert(4, "045");
                    _subversion = "4";
                }
                else
                {
                    _defaultversion = mvcAssemblyVersion.Insert(4, "04");
                    _subversion = "4";
                }
                if (mvcVersion.Version == "2.0.0.0")
                {
                    if (selectedVersion >= 114)
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "200");
                    else if (selectedVersion >= 112)
                        mvcAssemblyVersion = currentVersion == "v4.0" ? mvcAssemblyVersion.Insert(4, "240") : mvcAssemblyVersion.Insert(4, "245");
                    else
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "24");
                }
                else if (mvcVersion.Version.StartsWith("3"))
                {
                    if (selectedVersion >= 114)
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "300");
                    else if (selectedVersion >= 112)
                        mvcAssemblyVersion = currentVersion == "v4.0" ? mvcAssemblyVersion.Insert(4, "340") : mvcAssemblyVersion.Insert(4, "345");
                    else
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "34");

                }
                else if (mvcVersion.Version.StartsWith("4"))
                {
                    if (selectedVersion >= 114)
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "400");
                    else if (selectedVersion >= 112)
                        mvcAssemblyVersion = currentVersion == "v4.0" ? mvcAssemblyVersion.Insert(4, "440") : mvcAssemblyVersion.Insert(4, "445");
                    else
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "44");
                }
                else if (mvcVersion.Version.StartsWith("5"))
                {
                    if (selectedVersion >= 114)
                        mvcAssemblyVersion = mvcAssemblyVersion.Insert(4, "500");
                }
            }
            else
            {
                var selectedValue = cmbversion.SelectedItem.ToString();
                _defaultversion = targetProjectFrameworkVersion == "v4.0" ? selectedValue.Insert(4, "400") : targetProjectFrameworkVersion == "v4.5" ? selectedValue.Insert(4, "450") : Regex.IsMatch(targetProjectFrameworkVersion, @"v4.5.[\d]") ? selectedValue.Insert(4, "451"): selectedValue.Insert(4, "460");
            }
            
            // Must run after the version strings above are set, because it builds each expected
            // full name from them. It fills assemblies, removableAssemblies and
            // _missingAssemblies, and sets assemblyFrom.
            missingAssemblies(_project.FullName, currentActiveProject);

            count = _missingAssemblies.Count;
            if (count != 0)
            {
                // When assemblies are missing, the user sees them in MissedAssembliesDialog and
                // IsProceed decides whether to continue. With none missing, the dialog is skipped.
                assemblyLocation = assemblyFrom == AssembliesFrom.Gac ? "GAC" : "Installed";
                MissedAssembliesDialog syncDialog = new MissedAssembliesDialog(assemblyLocation, _missingAssemblies, WarningType.MISSINGASSEMBLY);
                migrate = syncDialog.IsProceed;                   
            }

            if (migrate || count == 0)
            {
                // Old references are removed by name so they do not sit beside the new-version
                // references that Migrate adds.
                foreach (var assembly in removableAssemblies)
                {
                    currentActiveProject.References.Find(assembly).Remove();                        
                }
                // Static files are refreshed only for the MVC and ASPNET platforms; MVCClassic
                // skips this block.
                if (MigrationConfigurations.platformName == PlatFormName.MVC || MigrationConfigurations.platformName == PlatFormName.ASPNET)
                {
                    var templatePath = _projectWizardBase.GetBuildInstalledLocation();
                    var extensionVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    // The install path is pointed at the selected version by replacing any
                    // occurrence of the executing assembly's version text with the selected value.
                    templatePath = templatePath.Replace(extensionVersion, cmbversion.SelectedValue.ToString());
                    var projectFolder = Path.GetDirectoryName(_project.FullName);
                    var productName = MigrationConfigurations.platformName == PlatFormName.MVC ? templatePath + @"Utilities\Extensions\ASP.NET MVC\Resources" : templatePath + @"Utilities\Extensions\ASP.NET\Resources";
                    var styleSourceFile = productName + "\\web";
                    var speVersion = cmbversion.SelectedValue.ToString();
                    // Each dot-separated part must be an integer or int.Parse throws. Only the
                    // major part is used: from 13 up, scripts come from the Scripts subfolder of
                    // the resources.
                    var SPVersion = speVersion.Split('.').Select(int.Parse).ToArray();
                    // Themes are looked for in an ejThemes folder first and in Content\ej\web
                    // otherwise.
                    var styleDestionationPath = Directory.Exists(projectFolder + "\\ejThemes") ? projectFolder + "\\ejThemes" : projectFolder + "\\Content\\ej\\web";
                    var productVersionPath = SPVersion[0] >= 13 ? productName + "\\Scripts" : productName;
                    // Existing themes are deleted and the selected version's web styles are copied
                    // into Content\ej\web. The old project item is then removed and Content is
                    // re-added from disk, so the project lists the copied files. Nothing is copied
                    // when neither theme folder exists.
                    if (Directory.Exists(styleDestionationPath))
                    {
                        System.IO.Directory.Delete(styleDestionationPath, true);
                        _projectWizardBase.ProcessCopy(styleSourceFile, projectFolder + "\\Content\\ej\\web", false);
                        if (Directory.Exists(projectFolder + "\\ejThemes"))
                        {
                            _project.ProjectItems.Item("ejThemes").Remove();
                        }
                        else
                        {
                            _project.ProjectItems.Item("Content").Remove();
                        }
                        _project.ProjectItems.AddFromDirectory(projectFolder + "\\Content");
                    }
                    if (Directory.Exists(projectFolder + "\\wcf"))
                    {
                        var speVersionNumber = Convert.ToInt32(cmbversion.SelectedValue.ToString().Replace(".", string.Empty));
                        // Delete removes the wcf item and its files before the selected version's
                        // wcf files are copied in.
                        _project.ProjectItems.Item("wcf").Delete();
                        if (speVersionNumber > 123036)
                        {
                            // First throws when no Product named Common-OLAP exists. That
                            // product's UnwantedServiceReferences list names wcf files that are
                            // copied to disk but not added to the project.
                            var projects = XElement.Load(sourceFile);
                            var selectedProduct = from pro in projects.Elements("Product")
                                                  where (string)pro.Attribute("name") == "Common-OLAP"
                                                  select pro;
                            var oProduct = selectedProduct.First();
                            ListOfNugetReferenceWCFServices = oProduct.Element("UnwantedServiceReferences").Elements("ServiceReference").ToList();
                            _projectWizardBase.ProcessCopy(productName + "\\wcf", projectFolder + "\\wcf", false);

                            // Removing the nuget references from the wcf services folder
                            foreach (var selectedFile in Directory.GetFiles(projectFolder + "\\wcf"))
                            {

                                List<string> serviceReferences = new List<string>();
                                foreach (var serviceRef in ListOfNugetReferenceWCFServices)
                                {
                                    serviceReferences.Add(serviceRef.Value);
                                }
                                // Only files whose name is not in the unwanted list become project
                                // items.
                                if (!serviceReferences.Contains(Path.GetFileName(selectedFile)))
                                {
                                    _project.ProjectItems.AddFromFile(selectedFile);
                                }
                            }
                        }
                        else
                        {
                            // Older versions add the whole wcf folder and replace the text
                            // "sample" with the project name in each copied file.
                            _projectWizardBase.ProcessCopy(productName + "\\wcf", projectFolder + "\\wcf", false);
                            _project.ProjectItems.AddFromDirectory(projectFolder + "\\wcf");

                            var srSourceFiles = Directory.GetFiles(projectFolder + "\\wcf");
                            foreach (var sourceFile1 in srSourceFiles)
                            {
                                _projectWizardBase.FindAndReplace(sourceFile1, "sample", _project.Name, false);
                            }
                        }
                    }
                    // Every file in the version's script folder whose name contains ".js" is
                    // copied into the project and added as an item; names such as .json or .js.map
                    // also match.
                    foreach (var scriptFile in Directory.GetFiles(productVersionPath))
                    {
                        var fileName = Path.GetFileName(scriptFile);
                        if (fileName.Contains(".js"))
                        {
                            // Any file name that contains "ej" sends the file to Scripts\ej.
                            // Other files go to Scripts.
                            var destinationPath = fileName.Contains("ej") ? projectFolder + @"\Scripts\ej\" : projectFolder + @"\Scripts\";
                            if (!Directory.Exists(destinationPath))
                            {
                                Directory.CreateDirectory(destinationPath);
                            }
                            // File.Copy without overwrite throws if the target exists, so any
                            // earlier copy is deleted first.
                            if (File.Exists(destinationPath + fileName))
                            {
                                System.IO.File.Delete(destinationPath + fileName);        
                            }
                            System.IO.File.Copy(scriptFile, destinationPath + fileName);
                            _project.ProjectItems.AddFromFile(destinationPath + fileName);
                        }
                    }
                }
                // The attribute list is taken from assembliesElement before root may be reparsed
                // below, so it still reflects the original config.
                var elements = assembliesElement.Elements("add").Attributes("assembly").ToList();


                // Runs only when the user chose to proceed with missing assemblies, and cuts their
                // add entries from the serialized config. The trailing comma stops a name from
                // matching a longer one: "Syncfusion.EJ," is not found in an entry for
                // "Syncfusion.EJ.Mvc, Version=...".
                if (count > 0)
                {
                    var str = root.ToString();
                    var addElements = assembliesElement.Elements("add").ToList();

                    foreach (var addNode in addElements)
                    {
                        foreach (var missingValue in _missingAssemblies)
                        {
                            // Entries for missing assemblies are removed by text replacement on
                            // the serialized config. After reparsing, root no longer shares nodes
                            // with assembliesElement, so any later assembliesElement.Add does not
                            // reach the saved file in that case.
                            if (addNode.ToString().Contains(missingValue + ",") && str.Contains(addNode.ToString()))
                            {
                                str = str.Replace(addNode.ToString(), string.Empty);

                            }
                        }
                    }
                    root = XElement.Parse(str);
                }
                if (MigrationConfigurations.platformName != PlatFormName.ASPNET)
                {
                    foreach (XAttribute item in elements)
                    {
                        // Records whether Syncfusion.Theme.Base is already listed, so the adds
                        // below do not duplicate the config entry.
                        bisExist = item.Value.Contains("Syncfusion.Theme.Base") ? true : bisExist;
                    }
                    if (cmbversion.SelectedItem.ToString() == "10.3.0.43")
                    {
                        version = "10.304.0.43";
                        if (!bisExist)
                        {
                            assembliesElement.Add(new XElement("add", new XAttribute("assembly", "Syncfusion.Theme.Base, Version=10.304.0.43, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")));
                        }
                        currentActiveProject.References.Add("Syncfusion.Theme.Base, Version=10.304.0.43, Culture=neutral, PublicKeyToken=3d67ed1f87d44c89");

                    }
                    else
                    {
                        version = _defaultversion;
                        if (MigrationConfigurations.platformName == PlatFormName.MVCClassic)
                        {
                            if (!bisExist)
                            {
                                assembliesElement.Add(new XElement("add", new XAttribute("assembly", "Syncfusion.Theme.Base, Version=" + _defaultversion + ", Culture=neutral, PublicKeyToken=3d67ed1f87d44c89")));
                            }
                            currentActiveProject.References.Add("Syncfusion.Theme.Base, Version=" + _defaultversion + ", Culture=neutral, PublicKeyToken=3d67ed1f87d44c89");
                        }
                    }
                }
                else
                {
                    version = _defaultversion;
                }

                // Saved before Migrate, because Migrate reads the file from disk, rewrites its
                // version text and writes it back.
                root.Save(webConfigFilePath);

                // Migrate adds references from assemblies only for a file with no "compilation ...
                // targetFramework" on one line. For a Web.config that has such a line, it only
                // rewrites versions and Syncfusion.Core entries.
                Migrate(_project.FullName, version);
                Migrate(webConfigFilePath, version);
                this.Close();
                _projectWizardBase.SetVSStatusbarMessage("Project has migrated successfully.");
                // With GAC resolution, every HintPath element is stripped from the project file,
                // so references are not tied to file paths.
                if (assemblyFrom == AssembliesFrom.Gac)
                {
                    RemoveHintPath(_project.FullName);
                }
                // The next backup in this session that finds Backup present goes to the next
                // numbered folder.
                backIncr++;
            }
            else
            {
                // Declining leaves the project and config untouched, although any requested backup
                // has already been written.
                this.Close();
            }
        }

        /// <summary>
        /// Reads TargetFrameworkVersion from an MSBuild file through the 2003 MSBuild namespace;
        /// when there are several such elements, the last one wins. Returns an empty string when
        /// none exists, when the element lacks that namespace, or when loading throws, because the
        /// catch swallows every exception.
        /// </summary>
        public string GetFrameworkversion(string projectFilePath)
        {
            string version = string.Empty;

            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps DTDs and external entities from being fetched while the
                // file loads.
                doc.XmlResolver = null;
                doc.Load(projectFilePath);

                XElement root = XElement.Load(projectFilePath);


                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("x", "http://schemas.microsoft.com/developer/msbuild/2003");

                foreach (XmlNode node in
                    doc.SelectNodes("//x:TargetFrameworkVersion", nsmgr))
                {
                    version = node.InnerText.ToString();
                }
            }
            catch (Exception ex)
            {
            }

            return version;
        }

        /// <summary>
        /// To Migrate by replacing converted Assemblies with the Sync Assemblies2
        /// </summary>
        /// <param name="filePath">filepath to be migrated.</param>
        internal void Migrate(string filePath, string version)
        {
            // Rewrites version text in the given file and saves it. State set by MigrateProject
            // and missingAssemblies (mvcAssemblyVersion, _defaultversion, _subversion, assemblies,
            // assemblyFrom) must already be in place.
            string[] versionParts = cmbversion.SelectedItem.ToString().Split('.');

            string majorMinor = versionParts[0] + versionParts[1];

            int previousVersion = System.Convert.ToInt32(majorMinor);
            string str = File.ReadAllText(filePath);
            // Without Singleline, .*? does not cross line breaks, so mc is non-empty only when
            // "compilation" and "targetFramework" share a line, as in a Web.config compilation
            // element. This decides which config-editing branches below run.
            Regex r = new Regex("compilation(.*?)targetFramework");
            MatchCollection mc = r.Matches(str);

            try
            {
                if (mc.Count > 0)
                {
                    // Below 132, a Syncfusion.Core add entry is ensured: if none exists, one with
                    // a fixed version is inserted first. The regex pass below then rewrites its
                    // version like any other match; with _subversion at "4",
                    // "Version=12.1400.0.30" matches and is replaced.
                    if (previousVersion < 132)
                    {
                        var projectFile = XDocument.Parse(str);
                        var elements = projectFile.Element("configuration").Element("system.web").Element("compilation").Element("assemblies").Elements("add").ToList();
                        var syncDefaultAssemblyName = "Syncfusion.Core, Version=12.1400.0.30, Culture=neutral, PublicKeyToken=632609B4D040F6B4";
                        bool isHighVersion = true;
                        if (elements.Count() != 0)
                        {
                            foreach (var element in elements)
                            {
                                var content = element.Attribute("assembly").ToString();
                                if (content.Contains("Syncfusion.Core"))
                                {
                                    isHighVersion = false;
                                    break;
                                }
                            }
                        }
                        if (isHighVersion)
                        {
                            projectFile.Element("configuration").Element("system.web").Element("compilation").Element("assemblies").AddFirst(new XElement("add"));
                            projectFile.Element("configuration").Element("system.web").Element("compilation").Element("assemblies").Element("add").Add(new XAttribute("assembly", syncDefaultAssemblyName));
                            str = projectFile.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A config without the expected element chain, or any other error here, is
                // reported, and the regex pass continues on the unchanged text.
                System.Windows.MessageBox.Show(ex.Message);
            }

            {
                string installLocation = string.Empty;
                {
                    // Each match runs from "Syncfusion" to the nearest "Culture" on the same line,
                    // for example "Syncfusion.EJ, Version=12.4400.0.24, Culture". The name is the
                    // text before the first comma.
                    Regex r1 = new Regex(@"Syncfusion(.*?)Culture");
                    {
                        MatchCollection _mc1 = r1.Matches(str);
                        _synMatches = _mc1;
                        {
                            Regex r3 = new Regex(@"AjaxMin(.*?)Culture");
                            {
                                MatchCollection _mc2 = r3.Matches(str);
                                VSProject currentActiveProject = (VSProject)_project.Object;
                                {
                                    {
                                        string _RepVal;
                                        // AjaxMin references are set to this fixed version
                                        // whatever the selection.
                                        string _ajaxVersion = "4.57.4561.28951";
                                        {
                                            bool migrateSyncCoreAssemblies;
                                            // With no Syncfusion match, nothing below runs: the
                                            // file is not rewritten, AjaxMin is left as is and no
                                            // references are added.
                                            if (_mc1.Count > 0)
                                            {
                                                try
                                                {
                                                    foreach (Match m1 in _mc1)
                                                    {
                                                        migrateSyncCoreAssemblies = true;
                                                        var newVersion = m1.Value.Contains(',') ? m1.Value.Split(',')[0] : m1.Value;
                                                        // From 132 up, Syncfusion.Core is not migrated. In a
                                                        // config (mc non-empty), every add entry naming it
                                                        // is removed and str is regenerated, so later
                                                        // Replace calls work on the edited text.
                                                        if (newVersion == "Syncfusion.Core")
                                                        {
                                                            if (previousVersion >= 132)
                                                            {
                                                                migrateSyncCoreAssemblies = false;
                                                            }
                                                            if (mc.Count > 0 && !migrateSyncCoreAssemblies)
                                                            {
                                                                var projectFile = XDocument.Parse(str);
                                                                var elements = projectFile.Element("configuration").Element("system.web").Element("compilation").Element("assemblies").Elements("add").ToList();
                                                                if (elements.Count() != 0)
                                                                {
                                                                    foreach (var element in elements)
                                                                    {
                                                                        var content = element.Attribute("assembly").ToString();
                                                                        if (content.Contains("Syncfusion.Core"))
                                                                        {
                                                                            element.Remove();
                                                                        }
                                                                    }
                                                                    str = projectFile.ToString();
                                                                }
                                                            }
                                                        }
                                                        if (migrateSyncCoreAssemblies)
                                                        {
                                                            // A match containing "11.4" widens the second
                                                            // component to five digits; the field keeps this for
                                                            // later matches and later calls.
                                                            if (m1.Value.Contains("11.4"))
                                                            {
                                                                _subversion = "5";
                                                            }
                                                            // Names containing "mvc" get mvcAssemblyVersion.
                                                            // Others get version, or on ASPNET _defaultversion
                                                            // with an unbounded second component. Example:
                                                            // "Syncfusion.EJ.Mvc, Version=12.4400.0.24, Culture"
                                                            // with mvcAssemblyVersion "13.2500.0.29" becomes
                                                            // "Syncfusion.EJ.Mvc, Version=13.2500.0.29,
                                                            // Culture".
                                                            if (m1.Value.ToLower().Contains("mvc"))
                                                            {
                                                                _RepVal = Regex.Replace(m1.Value, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1," + _subversion + "}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + mvcAssemblyVersion, RegexOptions.Singleline);
                                                            }
                                                            else
                                                            {
                                                                if (MigrationConfigurations.platformName != PlatFormName.ASPNET)
                                                                    _RepVal = Regex.Replace(m1.Value, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1," + _subversion + "}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + version, RegexOptions.Singleline);
                                                                else
                                                                    _RepVal = Regex.Replace(m1.Value, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1,}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + _defaultversion, RegexOptions.Singleline);
                                                            }
                                                            // string.Replace rewrites every occurrence of the
                                                            // matched text, so duplicate entries change
                                                            // together. When the pattern finds no version,
                                                            // _RepVal equals the match and nothing changes.
                                                            str = str.Replace(m1.Value, _RepVal);
                                                        }
                                                    }

                                                    if (_mc2.Count > 0)
                                                    {
                                                        foreach (Match m2 in _mc2)
                                                        {
                                                            _RepVal = Regex.Replace(m2.Value, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1," + _subversion + "}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + _ajaxVersion, RegexOptions.Singleline);
                                                            str = str.Replace(m2.Value, _RepVal);
                                                        }
                                                    }

                                                    // The file is written once after all matches, even
                                                    // if nothing changed.
                                                    File.WriteAllText(filePath, str);

                                                    // Only for a file without a compilation
                                                    // targetFramework line are references added from
                                                    // assemblies. Below 132, a Syncfusion.Core entry is
                                                    // added when absent; from 132 up, Core is skipped.
                                                    if (mc.Count == 0)
                                                    {
                                                        bool bisAdd = false;
                                                        if (previousVersion < 132)
                                                        {
                                                            bisAdd = true;
                                                        }
                                                        if (bisAdd && !assemblies.Keys.Contains("Syncfusion.Core"))
                                                        {
                                                            assemblies.Add("Syncfusion.Core", "Syncfusion.Core, Version=" + version + ", Culture=neutral, PublicKeyToken=632609B4D040F6B4");
                                                        }
                                                        foreach (var item in assemblies)
                                                        {
                                                            var addSyncCoreAssemblies = true;
                                                            if (item.Key == "Syncfusion.Core" && previousVersion >= 132)
                                                            {
                                                                addSyncCoreAssemblies = false;
                                                            }
                                                            if (addSyncCoreAssemblies)
                                                            {
                                                                if (bisAdd && item.Key == "Syncfusion.Core")
                                                                {
                                                                    _assemblyFullName = item.Value;
                                                                }
                                                                // Installed-location mode resolves the precompiled
                                                                // folder for each name and adds the reference by
                                                                // .dll path. GAC mode passes an empty location and
                                                                // adds the full assembly name. A name for which
                                                                // AssemblyExist now returns false is not added.
                                                                installLocation = assemblyFrom == AssembliesFrom.InstalledLocation ? GetInstallLocation(item.Key) : string.Empty;
                                                                if(_commonValidations.AssemblyExist(item.Key, assemblyVersion, installLocation, assemblyfrom.SelectedIndex, _assemblyFullName))
                                                                {
                                                                    _assemblyFullName = assemblyFrom == AssembliesFrom.InstalledLocation ? installLocation + item.Key + ".dll" : item.Value;
                                                                    currentActiveProject.References.Add(_assemblyFullName);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Any failure while rewriting or adding references
                                                    // is shown. A failure before the write leaves the
                                                    // file unchanged.
                                                    MessageBox.Show(ex.Message);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every HintPath element from the project file, including ones spanning lines, and
        /// writes the file only when at least one was found. Example:
        /// "&lt;HintPath&gt;..\lib\A.dll&lt;/HintPath&gt;" is replaced with nothing, and the
        /// whitespace around it stays.
        /// </summary>
        internal void RemoveHintPath(string projectFilePath)
        {
            string str = File.ReadAllText(projectFilePath);
            Regex reg = new Regex(@"<HintPath>([\r\n]|(.*?))*</HintPath>");
            MatchCollection mc = (reg.Matches(str));
            str = reg.Replace(str, "");
            try
            {
                if (mc.Count > 0)
                {
                    File.WriteAllText(projectFilePath, str);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        public void missingAssemblies(string projectFile, VSProject project)
        {
            // assemblyFrom is set here, so MigrateProject reads it only after this call.
            assemblyFrom = MigrationConfigurations.assembliesFromGac ? AssembliesFrom.Gac : AssembliesFrom.InstalledLocation;
            string str = File.ReadAllText(projectFile);
            string location = string.Empty;
                // Uses the same Syncfusion-to-Culture pattern as Migrate, applied to the project
                // file text.
                Regex r = new Regex(@"Syncfusion(.*?)Culture");
                MatchCollection mc = r.Matches(str);
                _synMatches = mc;
                // Rebuilt on each call, so found assemblies from an earlier run do not carry over.
                assemblies = new Dictionary<string, string>();
                if (mc.Count > 0)
                {
                    try
                    {

                        foreach (Match m in mc)
                        {
                            string version = string.Empty;
                            string NameVersion;
                            string Newversion;
                            assemblyName = !m.Value.Contains(',') ? m.Value : m.Value.Split(',')[0];
                            NameVersion = assemblyName;
                            Newversion = string.Empty;
                            // The match ends at "Culture", so appending to it completes a full
                            // assembly name with culture and public key token. Syncfusion.Core
                            // uses a different token from the rest.
                            if (NameVersion == "Syncfusion.Core")
                            {
                                Newversion = m.Value + "=neutral, PublicKeyToken=632609B4D040F6B4";
                            }
                            else
                            {
                                Newversion = m.Value + "=neutral, PublicKeyToken=3d67ed1f87d44c89";
                            }
                            // Matches that have no project reference of that name are ignored.
                            VSLangProj.Reference CurrProjReference = project.References.Find(NameVersion);

                            string[] versionParts = cmbversion.SelectedItem.ToString().Split('.');

                            string majorMinor = versionParts[0] + versionParts[1];

                            var previousVersion = System.Convert.ToInt32(majorMinor);
                            if (CurrProjReference != null)
                            {
                                isAssemblyFound = true;
                                removableAssemblies.Add(NameVersion);
                                
                                if (m.Value.ToLower().Contains("mvc"))
                                {
                                    version = mvcAssemblyVersion;

                                    _assemblyFullName = Regex.Replace(Newversion, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1," + _subversion + "}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + mvcAssemblyVersion, RegexOptions.Singleline);
                                }
                                else
                                {
                                    version = _defaultversion;

                                    _assemblyFullName = MigrationConfigurations.platformName != PlatFormName.ASPNET ? Regex.Replace(Newversion, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1," + _subversion + "}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + _defaultversion, RegexOptions.Singleline) : Regex.Replace(Newversion, "[V|v]ersion\\s*=\\s*[\\d]{1,2}\\.[\\d]{1,}\\.[\\d]{1,2}\\.[\\d]{1,3}", "Version=" + _defaultversion, RegexOptions.Singleline);
                                }

                                if (assemblyName.Contains("Syncfusion"))
                                {
                                    // Found assemblies go into assemblies; adding the same name
                                    // twice throws, and the catch below reports it and ends the
                                    // scan. Names that are not found are recorded once as missing,
                                    // but Syncfusion.Core counts as missing only below 132, where
                                    // it is still migrated.
                                    location = assemblyFrom == AssembliesFrom.InstalledLocation ? GetInstallLocation(assemblyName) : string.Empty;
                                        if (_commonValidations.AssemblyExist(assemblyName, version, location, assemblyfrom.SelectedIndex, _assemblyFullName))
                                        {
                                            assemblies.Add(assemblyName, _assemblyFullName);
                                            
                                        }
                                        else if (!_missingAssemblies.Contains(assemblyName))
                                        {
                                            if (assemblyName == "Syncfusion.Core")
                                            {
                                                if (previousVersion < 132)
                                                {
                                                    _missingAssemblies.Add(assemblyName);
                                                }
                                            }
                                            else
                                            {
                                                _missingAssemblies.Add(assemblyName);
                                            }
                                        }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is shown and the scan stops; entries gathered so far are
                        // kept.
                        MessageBox.Show(ex.Message);
                    }

                }
            return;
        }

        public string GetInstallLocation(string assembly)
        {
            var currentSelectedItem = cmbversion.SelectedItem.ToString();
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\" + currentSelectedItem);
            String location = registryKey.GetValue("") as String;
            registryKey.Close();
            var  str= location + @"precompiledassemblies\"+currentSelectedItem;

            if (assembly.ToLower().Contains("mvc"))
            {
                location = _mvcprojectversion == "MVC3" ? str + @"\MVC\MVC3\" : _mvcprojectversion == "MVC4" ? str + @"\MVC\MVC4\" : str + @"\MVC\MVC5\";
            }
            else
            {
                // MVC3 and MVC4 projects use the 4.0 folder. MVC5, and the empty label left on the
                // ASPNET platform, use 4.5.
                location = _mvcprojectversion == "MVC3" || _mvcprojectversion == "MVC4" ? str + @"\4.0\" : str + @"\4.5\";
            }
            return location;
        }
        //helper method to copy backup the project
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Copies every file and, when copySubDirs is true, every subfolder recursively,
            // without overwriting any existing file.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            // Subfolders are listed before the destination is created, so a destination inside the
            // source, such as the Backup folder, is not copied into itself at this level.
            DirectoryInfo[] dirs = dir.GetDirectories();
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: " + sourceDirName);
            }
            if (!System.IO.Directory.Exists(destDirName))
            { 
                Directory.CreateDirectory(destDirName);
            }
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // overwrite is false, but MigrateProject always passes a new or just-deleted
                // folder, so no target file exists yet.
                file.CopyTo(temppath, false);
            }
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
        #endregion

        #region UI Events
        /// <summary>
        /// To Close this Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancel closes the window without changing the project.
            this.Close();
        }

        /// <summary>
        /// ESCAPE CLICKED
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key's name, so only Escape closes the window.
            if (e.Key.ToString() == "Escape")
            {
                this.Close();
            }
        }

        private void cmbversion_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection events raised before the list has loaded are ignored, so the check below
            // runs only once the window is up.
            if (!cmbversion.IsLoaded)
            {
                return;
            }
            this.ErrorMessage.Visibility = Visibility.Collapsed;
            convert.IsEnabled = true;
            if (isMVC5Project || projectFileContents.Contains("System.Web.Mvc, Version=5.0.0.0"))
            {
                string[] versionParts = cmbversion.SelectedItem.ToString().Split('.');

                string majorMinor = versionParts[0] + versionParts[1];
                var selectedVersion = System.Convert.ToInt32(majorMinor);
                if (selectedVersion < 114)
                {
                    this.ErrorMessage.Visibility = Visibility.Visible;
                    this.ErrorMessage.Text = "v" + cmbversion.SelectedValue + " does not support MVC5";
                    convert.IsEnabled = false;
                }
            }
        }
        #endregion
	}
}
