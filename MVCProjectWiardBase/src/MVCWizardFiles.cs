/*
 * Holds the fixed text the project wizard works with. This covers project-file item templates,
 * relative install and project paths, and view snippets that register UI components with a style
 * manager. It also covers registry key paths, message box text and sizes, and find/replace pairs
 * for editing generated files. Most classes only expose constants or public fields.
 * ReplaceDetails.FeatureList maps a product and a feature to a name. FindInstalledMVCVersions
 * reads the local machine registry to find ASP.NET MVC install folders and Visual Studio installs,
 * and all its methods share two instance fields.
 */
using System;

namespace MVCProjectWiardBase
{
    /// <summary>
    /// Project-file item templates. $FileName$ is replaced with a file name, and the callers turn
    /// the backticks into double quotes before the text is written, since the raw text would not
    /// be valid XML.
    /// </summary>
    public class FileReference
    {
        /// <summary>
        /// Marker comment searched for in project file text. Unlike the templates below, it holds
        /// no $FileName$ token and no backticks.
        /// </summary>
        public string ProjectDynamicFileCode = "<!-- $IncludeDynamicFiles$ -->";
         /// <summary>
         /// Each template is one indented MSBuild item line. Compile items are built as code,
         /// Content items are published with the site, and None items are only listed.
         /// </summary>
         public string CommonFile = "    <Content Include=`$FileName$`/>";
         public string CommonCompileFile = "    <Compile Include=`$FileName$`/>";
         /// <summary>
         /// The folder prefix is fixed, so $FileName$ should hold only the part below it. For
         /// example, Home\Index.cshtml gives Include=`Views\Home\Index.cshtml`.
         /// </summary>
         public string ViewFile = "    <Content Include=`Views\\$FileName$`/>";
         public string ControllerFile = "    <Compile Include=`Controllers\\$FileName$`/>";
         public string ModelsFile = "    <Compile Include=`Models\\$FileName$`/>";
         public string ContentFile = "    <Content Include=`Content\\SyncfusionImages\\$FileName$`/>";
         public string ScriptFile = "    <Content Include=`Scripts\\$FileName$`/>";
         public string AppDataFile = "    <None Include=`App_Data\\$FileName$`/>";
        public string AppGlobalResourceFile = "   <None Include=`App_GlobalResources\\$FileName$`/>";
        public string RibbonContentFile = "    <Content Include=`Content\\ej\\Ribbon\\Images\\$FileName$`/>";
    }
    /// <summary>
    /// The constants are relative paths with no leading separator, for joining under an install
    /// root. The instance fields below each begin with a backslash.
    /// </summary>
    public class ProjectPathReference
    {
        #region Sample Creator PATH Reference
        /// <summary>
        /// Relative paths to the sample browser launchers, one for each of the three web flavours.
        /// </summary>
        public const string SampleBrowserPathASPNETMVC = "Infrastructure\\StartSampleBrowser\\ASPNET MVC\\StartSampleBrowserMVC.exe";
        public const string SampleBrowserPathASPNETMVCCLASSIC = "Infrastructure\\StartSampleBrowser\\ASPNET MVC (Classic)\\StartSampleBrowserMVCClassic.exe";
        public const string SampleBrowserPathASPNET = "Infrastructure\\StartSampleBrowser\\ASPNET\\StartSampleBrowserASP.exe";
        /// <summary>
        /// A registry subkey, not a file path, under which installed suite versions are listed.
        /// </summary>
        public const string StudioLocation = @"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions";
        public const string MvcSamplePath = "Utilities\\Sample Creator\\ASP.NET MVC";
        public const string ClassicSamplePath = "Utilities\\Sample Creator\\ASP.NET MVC Classic";
        #endregion
        #region MVC Version PATH Reference
       
        /// <summary>
        /// Relative folders holding XML resource files for MVC, classic MVC and project conversion.
        /// </summary>
        public const string MvcXmlPath = "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files";
        public const string MvcClassicXmlPath = "Utilities\\Extensions\\ASP.NET MVC\\Classic\\Xml Files";
        public const string ConversionXmlPath = "Utilities\\Extensions\\ASP.NET MVC\\Project Conversion\\Xml Files";

        #endregion

        #region ASP.NET VERSION
        /// <summary>
        /// Both ASP.NET constants hold the same folder.
        /// </summary>
        public const string AspNetConversionXmlPath = "Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files";
        public const string AspNetXmlPath = "Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files";
        #endregion

        #region Projects PATH Reference
        /// <summary>
        /// Each project folder follows the pattern Projects\Desktop\&lt;MVC and Visual Studio
        /// release, sometimes with a .NET target&gt;\&lt;CS, VB, CSRAZOR or VBRAZOR&gt;. MVC2 has
        /// only CS and VB folders here, and MVC5 has only the Razor pair.
        /// </summary>
        public string DesktopMVC2CS = @"\Projects\Desktop\MVC2\CS";
        public string DesktopMVC2VB = @"\Projects\Desktop\MVC2\VB";
        public string DesktopMVC3CS = @"\Projects\Desktop\MVC3VS10\CS";
        public string DesktopMVC3VB = @"\Projects\Desktop\MVC3VS10\VB";
        public string DesktopMVC3CSRazor = @"\Projects\Desktop\MVC3VS10\CSRAZOR";
        public string DesktopMVC3VBRazor = @"\Projects\Desktop\MVC3VS10\VBRAZOR";
        public string DesktopMVC3VS12CS = @"\Projects\Desktop\MVC3VS12\CS";
        public string DesktopMVC3VS12VB = @"\Projects\Desktop\MVC3VS12\VB";
        public string DesktopMVC3VS12CSRazor = @"\Projects\Desktop\MVC3VS12\CSRAZOR";
        public string DesktopMVC3VS12VBRazor = @"\Projects\Desktop\MVC3VS12\VBRAZOR";
        public string DesktopMVC3VS12Net40CS = @"\Projects\Desktop\MVC3VS12NET40\CS";
        public string DesktopMVC3VS12Net40VB = @"\Projects\Desktop\MVC3VS12NET40\VB";
        public string DesktopMVC3VS12Net40CSRazor = @"\Projects\Desktop\MVC3VS12NET40\CSRAZOR";
        public string DesktopMVC3VS12Net40VBRazor = @"\Projects\Desktop\MVC3VS12NET40\VBRAZOR";
        public string DesktopMVC4VS10CS = @"\Projects\Desktop\MVC4VS10\CS";
        public string DesktopMVC4VS10VB = @"\Projects\Desktop\MVC4VS10\VB";
        public string DesktopMVC4VS10CSRazor = @"\Projects\Desktop\MVC4VS10\CSRAZOR";
        public string DesktopMVC4VS10VBRazor = @"\Projects\Desktop\MVC4VS10\VBRAZOR";
        public string DesktopMVC4VS12CS = @"\Projects\Desktop\MVC4VS12\CS";
        public string DesktopMVC4VS12VB = @"\Projects\Desktop\MVC4VS12\VB";
        public string DesktopMVC4VS12CSRazor = @"\Projects\Desktop\MVC4VS12\CSRAZOR";
        public string DesktopMVC4VS12VBRazor = @"\Projects\Desktop\MVC4VS12\VBRAZOR";
        /// <summary>
        /// Field names and folder names do not line up here. DesktopMVC545VS12 fields point at
        /// MVC5VS12NET, and DesktopMVC5451VS13 fields point at MVC5VS13NET451, so pick a field by
        /// its value rather than its name.
        /// </summary>
        public string DesktopMVC545VS13CSRazor = @"\Projects\Desktop\MVC5VS13NET45\CSRAZOR";
        public string DesktopMVC545VS13VBRazor = @"\Projects\Desktop\MVC5VS13NET45\VBRAZOR";
        public string DesktopMVC5451VS13CSRazor = @"\Projects\Desktop\MVC5VS13NET451\CSRAZOR";
        public string DesktopMVC5451VS13VBRazor = @"\Projects\Desktop\MVC5VS13NET451\VBRAZOR";
        public string DesktopMVC545VS12CSRazor = @"\Projects\Desktop\MVC5VS12NET\CSRAZOR";
        public string DesktopMVC545VS12VBRazor = @"\Projects\Desktop\MVC5VS12NET\VBRAZOR";
        public string DesktopMVC4VS12Net40CS = @"\Projects\Desktop\MVC4VS12NET40\CS";
        public string DesktopMVC4VS12Net40VB = @"\Projects\Desktop\MVC4VS12NET40\VB";
        public string DesktopMVC4VS12Net40CSRazor = @"\Projects\Desktop\MVC4VS12NET40\CSRAZOR";
        public string DesktopMVC4VS12Net40VBRazor = @"\Projects\Desktop\MVC4VS12NET40\VBRAZOR";
        public string DesktopMVC5VS15CSRazor = @"\Projects\Desktop\MVC5VS15\CSRAZOR";
        public string DesktopMVC5VS15VBRazor = @"\Projects\Desktop\MVC5VS15\VBRAZOR";
        #endregion
    }

    /// <summary>
    /// Holds source text to insert into generated views. The VB entries wrap each Add in
    /// styleManager.Register with a Function lambda and have no semicolon. The CS entries call
    /// component.Add directly and end each call with a semicolon. Multi-line entries join their
    /// calls with \r\n plus leading spaces, so continuation lines come out indented in the view.
    /// </summary>
    public class ScriptReference
    {
        #region Desktop
        #region VBHtmlScript
        public string Desktop_VBGridScript = " styleManager.Register(Function(register) register.Add(ComponentType.Grid))";
        /// <summary>
        /// Registers the scheduler together with four editor and dialog components, all in one
        /// inserted block.
        /// </summary>
        public string Desktop_VBScheduleScript = " styleManager.Register(Function(register) register.Add(ComponentType.Schedule))" +
        "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.NumericTextBox))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.Dialog))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.GenericDropDown))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.DatePicker))";
        public string Desktop_VBToolsScript = " styleManager.Register(Function(register) register.Add(ComponentType.Ribbon))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.RichTextEditor))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.Accordion))" +
          "\r\n          styleManager.Register(Function(register) register.Add(ComponentType.Rotator))";
        public string Desktop_VBDiagramScript = " styleManager.Register(Function(register) register.Add(ComponentType.Diagram))" +
          "\r\n        styleManager.Register(Function(register) register.Add(ComponentType.SymbolPalette))";
        /// <summary>
        /// The OLAP chart and OLAP client entries also set a skin theme on the registration; the
        /// other entries leave the theme unset.
        /// </summary>
        public string Desktop_VBOlapChartScript = "styleManager.Register(Function(register) register.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue))";
        public string Desktop_VBOlapGridScript = "styleManager.Register(Function(register) register.Add(ComponentType.OlapGrid))";
        public string Desktop_VBOlapClientScript = "styleManager.Register(Function(register) register.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro))";
       
        #endregion
        #region CSHtmlScript
        public string Desktop_CSGridScript = "component.Add(ComponentType.Grid);";
        public string Desktop_CSScheduleScript = "component.Add(ComponentType.Schedule);" +
                  "\r\n                 component.Add(ComponentType.NumericTextBox);" +
                  "\r\n                 component.Add(ComponentType.Dialog);" +
                  "\r\n                 component.Add(ComponentType.GenericDropDown);" +
                  "\r\n                 component.Add(ComponentType.DatePicker);";
        public string Desktop_CSChartScript = "component.Add(ComponentType.Chart);";
        public string Desktop_CSToolsScript = "component.Add(ComponentType.RichTextEditor);" +
                 "\r\n                 component.Add(ComponentType.Ribbon);" +
                 "\r\n                 component.Add(ComponentType.Accordion);" +
                 "\r\n                 component.Add(ComponentType.Rotator);";
        public string Desktop_CSDiagramScript = "component.Add(ComponentType.Diagram);" +
                  "\r\n                 component.Add(ComponentType.SymbolPalette);";
        public string Desktop_CSOlapChartScript = "component.Add(ComponentType.OlapChart).Theme(Syncfusion.Mvc.Shared.Skins.Office2007Blue);";
        public string Desktop_CSOlapGridScript = "component.Add(ComponentType.OlapGrid);";
        public string Desktop_CSOlapClientScript = "component.Add(ComponentType.OlapClient).Theme(Syncfusion.Mvc.Shared.Skins.Metro);";
        
        #endregion
        #endregion

        #region Mobile
        #region CSHtmlScript

        /// <summary>
        /// The mobile entries use stylesheets.Add or Register with MobComponentType and set
        /// RenderMode.Normal explicitly.
        /// </summary>
        public string Mobile_CSToolsScript = " stylesheets.Add(MobComponentType.Shared).RenderMode(RenderMode.Normal);";
        #endregion
        #region VBHtmlScript
        /// <summary>
        /// Uses the stylesheets.Add form with no Register wrapper, like Mobile_CSToolsScript.
        /// </summary>
        public string Mobile_CSGridScript = " stylesheets.Add(MobComponentType.Grid).RenderMode(RenderMode.Normal);";
        public string Mobile_VBToolsScript = " styleManager.Register(Function(register) register.Add(MobComponentType.Shared).RenderMode(RenderMode.Normal))";        
        public string Mobile_VBGridScript = " styleManager.Register(Function(register) register.Add(MobComponentType.Grid).RenderMode(RenderMode.Normal))";
        #endregion
        #endregion

        #region Dashboard Viewer
        /// <summary>
        /// Follows the same VB/CS pattern as the desktop entries, for one component.
        /// </summary>
        public string Desktop_VBDashboardViewerScript = "styleManager.Register(Function(register) register.Add(ComponentType.DashboardViewer))";
        public string Desktop_CSDashboardViewerScript = "component.Add(ComponentType.DashboardViewer);";
        #endregion
    }

    /// <summary>
    /// HKLM-relative subkeys for full Visual Studio and the Express web edition. Each field suffix
    /// is a release year, while the key holds the internal version number; for example,
    /// VisualStudio13 opens 12.0 and VisualStudio15 opens 14.0.
    /// </summary>
    public class RegistryPath
    {
        public string VisualStudio10 = @"SOFTWARE\Microsoft\VisualStudio\10.0";
        public string VisualStudio12 = @"SOFTWARE\Microsoft\VisualStudio\11.0";
        public string VisualStudio13 = @"SOFTWARE\Microsoft\VisualStudio\12.0";
        public string VisualStudio15 = @"SOFTWARE\Microsoft\VisualStudio\14.0";
        public string VisualStudioExpress10 = @"SOFTWARE\Microsoft\VWDExpress\10.0";
        public string VisualStudioExpress12 = @"SOFTWARE\Microsoft\VWDExpress\11.0";
        public string VisualStudioExpress13 = @"SOFTWARE\Microsoft\VWDExpress\12.0";
        public string VisualStudioExpress15 = @"SOFTWARE\Microsoft\VWDExpress\14.0";
    }

    /// <summary>
    /// The constant texts are the message box title and the "not installed" warnings for each
    /// release.
    /// </summary>
    public class MessageBoxObjects
    {
        public const string alert = "Alert!";
        public const string notInstalledVS2010 = "Visual Studio 2010 is not installed on your machine. Please install and try again.";
        public const string notInstalledVS2012 = "Visual Studio 2012 is not installed on your machine. Please install and try again.";
        public const string notInstalledVS2013 = "Visual Studio 2013 is not installed on your machine. Please install and try again.";
        public const string notInstalledVS2015 = "Visual Studio 2015 is not installed on your machine. Please install and try again.";
        /// <summary>
        /// The two heights give a normal size and a larger size. The larger one is paired by name
        /// with GACErrorMessage, which starts empty and is a writable field.
        /// </summary>
        public int NormalMessageBoxHeight = 140;
        public int GACErrorMessageBoxHeight = 300;
        public string GACErrorMessage = string.Empty;
    }

    /// <summary>
    /// Holds exact search and replacement text for editing generated project, solution, config and
    /// view files, plus the sample creator's header text. Every find string must match the target
    /// text character for character, spacing and quotes included, or a replace leaves the file as
    /// it was.
    /// </summary>
    public class ReplaceDetails
    {
        /// <summary>
        /// Start and end markers around a control snippet, written as HTML comments so they do not
        /// show in rendered output.
        /// </summary>
        public const string ControlSnippetStart = "<!--ControlSnippetStart###-->";
        public const string ControlSnippetEnd = "<!--ControlSnippetEnd###-->";
        /// <summary>
        /// Each find string is the default route's defaults in C# or VB initializer syntax.
        /// Swapping it for the matching replace string makes Layout and ControlsInLayout the
        /// default controller and action in place of Home and Index.
        /// </summary>
        public const string csFindString = "{ controller = \"Home\", action = \"Index\", id = UrlParameter.Optional }";
        public const string vbFindString = "{.controller = \"Home\", .action = \"Index\", .id = UrlParameter.Optional}";
        public const string csReplaceString = "{ controller = \"Layout\", action = \"ControlsInLayout\", id = UrlParameter.Optional }";
        public const string vbReplaceString = "{.controller = \"Layout\", .action = \"ControlsInLayout\", .id = UrlParameter.Optional}";
        /// <summary>
        /// The exact target framework text for 4.5, 4.5.1 and 4.6. The framework* constants match a
        /// project file's element, and the webConfigFileTargetFramework* constants match the
        /// attribute in web.config.
        /// </summary>
        public const string framework45 = "<TargetFrameworkVersion>v4.5</TargetFrameworkVersion>";
        public const string framework451 = "<TargetFrameworkVersion>v4.5.1</TargetFrameworkVersion>";
        public const string framework46 = "<TargetFrameworkVersion>v4.6</TargetFrameworkVersion>";
        /// <summary>
        /// Solution-file header comment lines for the 2012 and 2013 releases.
        /// </summary>
        public const string vsVersion12 = "# Visual Studio 2012";
        public const string vsVersion13 = "# Visual Studio 2013";
        public const string webConfigFileTargetFramework45 = "targetFramework=\"4.5\"";
        public const string webConfigFileTargetFramework451 = "targetFramework=\"4.5.1\"";
        public const string webConfigFileTargetFramework46 = "targetFramework=\"4.6\"";
        /// <summary>
        /// Adds float:left to the main div, which is matched by its exact opening tag.
        /// </summary>
        public const string layoutSiteMasterFindString = "<div id=\"main\">";
        public const string layoutSiteMasterReplaceString = "<div id=\"main\" style=\"float:left\">";
        /// <summary>
        /// Replacing the closing tag puts the new add element just before it, so the browser link
        /// setting becomes the last entry in appSettings.
        /// </summary>
        public const string VS2013KeyFileFindString = "</appSettings>";
        public const string VS2013KeyFileReplaceString = "<add key=\"vs:EnableBrowserLink\" value=\"false\" /></appSettings>";
        /// <summary>
        /// A connection string element for a NORTHWND database file attached through LocalDB from
        /// |DataDirectory|, which resolves to App_Data in a web app.
        /// </summary>
        public const string GridConnectionString = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDB)\\v11.0;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";
        /// <summary>
        /// Two script tags joined by \n, each using Url.Content with an app-relative path.
        /// </summary>
        public const string OlapClientScriptString = "<script src=\"@Url.Content(\"~/Scripts/rgbcolor.js\")\"></script> \n <script src=\"@Url.Content(\"~/Scripts/canvg.js\")\"></script>";

        /// <summary>
        /// Returns productname + feature with no separator when both appear in the lists below.
        /// Otherwise it returns feature unchanged. Comparisons are exact and case-sensitive. For
        /// example, Chart with Tooltip gives ChartTooltip, while Grid with Tooltip, or Chart with
        /// Paging, gives only the feature. A null product or feature matches nothing and comes back
        /// as feature.
        /// </summary>
        public string FeatureList(string productname,string feature)
        {
            string features=feature;
            if (productname == "Schedule" || productname == "HTML5Gauge" || productname == "Diagram" || productname == "OlapChart"
                || productname == "OlapGrid" || productname == "OlapClient" || productname == "HTML5Chart" || productname == "Chart"
                || productname == "Gauge" || productname == "DocIO"|| productname == "PdfViewer" || productname == "DashboardViewer" || productname == "ReportViewer")
            {
                if (feature == "Exporting" || feature == "Editing" || feature == "Context Menu" || feature == "Printing" || feature == "Localization" || feature == "Gauge Types"
                    || feature == "Chart Types" || feature == "Tooltip" || feature == "Getting Started")
                {
                    features = productname + feature;
                    return features;
                }
            }
            return features;
        }

        /// <summary>
        /// FindString marks where a feature list goes. projectNameFindString is the template token
        /// replaced by the project's safe name. HeaderName and Content are fixed heading and body
        /// texts.
        /// </summary>
        public string FindString = "<!--featureList###-->";
        public string projectNameFindString = "$safeprojectname$";
        public string HeaderName = "Sample Creator";
        public string Content = @"Sample Creator automatically builds an ASP.NET MVC application from the Syncfusion controls and features you have selected by adding the following:
          
          1. The necessary reference assemblies.
          2. The required handlers for Web.Config. 
          3. The code needed for the View, Controller, and Model files.";
    }
    /// <summary>
    /// Reads HKLM to find ASP.NET MVC install folders and to test for Visual Studio installs. Every
    /// method overwrites the shared key and path fields, so after a call they hold only what was
    /// left from the last lookup. One instance should therefore not be used by several threads at
    /// once.
    /// </summary>
    public class FindInstalledMVCVersions
    {
        private Microsoft.Win32.RegistryKey key;
        private string path = string.Empty;
          /// <summary>
          /// Reads InstallPath from the MVC 3 key, or from its Runtime subkey when the value is
          /// absent there. It returns an empty string when the main key is missing or neither key
          /// has the value. The first key is closed before the second is opened, and whichever key
          /// is open at the end is closed.
          /// </summary>
          public string ASPMVC3InstalledPath()
          {
              string Installpath = string.Empty;
              key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 3");
              if (key != null)
              {
                  path = (string)key.GetValue("InstallPath");
                  if (path == null)
                  {
                      key.Close();
                      key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 3\Runtime");
                      path = (key == null) ? null : (string)key.GetValue("InstallPath");
                  }
                  Installpath = (path == null) ? string.Empty : path;
                  if (key != null)
                      key.Close();
              }
               return Installpath;
          }
        /// <summary>
        /// Runs the same two-step lookup as ASPMVC3InstalledPath, but under the ASP.NET MVC 4 key.
        /// </summary>
        public string ASPMVC4InstalledPath()
        {
            string Installpath = string.Empty;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4");
            if (key != null)
            {
                path = (string)key.GetValue("InstallPath");
                if (path == null)
                {
                    key.Close();
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET MVC 4\Runtime");
                    path = (key == null) ? null : (string)key.GetValue("InstallPath");
                }
                Installpath = (path == null) ? string.Empty : path;
                if (key != null)
                    key.Close();
            }
            return Installpath;
        }
        /// <summary>
        /// Uses the Visual Studio 2013 subkey when that install is found and the 2015 subkey
        /// otherwise, so 2013 wins when both are present. With neither installed, it returns an
        /// empty string without reading the Web Stack key.
        /// </summary>
        public string ASPMVC5InstalledPath()
        {
            string Installpath = string.Empty;
              if (IsVS2013Installed())
              {
                  key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5");
                  if (key != null)
                  {
                      path = (string)key.GetValue("InstallPath");
                      if (path == null)
                      {
                          key.Close();
                          key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2013");
                          path = (key == null) ? null : (string)key.GetValue("InstallPath");
                      }
                      // Drops any "Visual Studio 2013\" segment. For example, ...\ASP.NET Web
                      // Stack 5\Visual Studio 2013\ becomes ...\ASP.NET Web Stack 5\, the same
                      // folder a main-key value would give.
                      Installpath = (path == null) ? string.Empty : path.Replace(@"Visual Studio 2013\", string.Empty);
                      if (key != null)
                          key.Close();
                  }
              }
              else if (IsVS2015Installed())
              {
                  key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5");
                  if (key != null)
                  {
                      path = (string)key.GetValue("InstallPath");
                      if (path == null)
                      {
                          key.Close();
                          key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET Web Stack 5\Visual Studio 2015");
                          path = (key == null) ? null : (string)key.GetValue("InstallPath");
                      }
                      Installpath = (path == null) ? string.Empty : path.Replace(@"Visual Studio 2015\", string.Empty);
                      if (key != null)
                          key.Close();
                  }
              }
              
              return Installpath;
          }
        /// <summary>
        /// Counts as installed only when the 12.0 key exists and devenv.exe is found in the folder
        /// named by its InstallDir value. A key left behind without the executable gives false.
        /// </summary>
        public bool IsVS2013Installed()
        {
            bool vs12Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\12.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                vs12Installed = (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)));
                key.Close();
            }
              return vs12Installed;
        }
        /// <summary>
        /// Runs the same check as IsVS2013Installed, but against the 14.0 key.
        /// </summary>
        public bool IsVS2015Installed()
        {
            bool vs15Installed = false;
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0");
            if (key != null)
            {
                path = (string)key.GetValue("InstallDir");
                vs15Installed = (System.IO.File.Exists(string.Format("{0}\\devenv.exe", path)));
                key.Close();
            }
            return vs15Installed;
        }
    }
}
