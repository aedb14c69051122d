/*
 * Holds fixed text for a project wizard (web.config fragments, script and style snippets in C#,
 * VB, ASPX and Razor form, layout file names, sample-browser paths) and finds folders of
 * precompiled assemblies under an installed suite. Fragments come as find/replace pairs, where a
 * find string marks existing web.config text and its replace string is written in its place. Both
 * path methods read the install root from the default value of a registry key under
 * HKEY_LOCAL_MACHINE. They then append a version and a framework or MVC folder. The instance
 * properties hold the wizard's theme, device, compression and language choices.
 */
using System;
using Microsoft.Win32;
using System.Reflection;
namespace MVCProjectTemplate
{
    public class CommonObjects
    {
        /// <summary>
        /// Bare targetFramework attribute text for 4.5, 4.5.1 and 4.6, to be matched inside
        /// web.config content.
        /// </summary>
        public const string webConfigFileTargetFramework45 = "targetFramework=\"4.5\"";
        public const string webConfigFileTargetFramework451 = "targetFramework=\"4.5.1\"";
        public const string webConfigFileTargetFramework46 = "targetFramework=\"4.6\"";
        /// <summary>
        /// A whole connectionStrings add element; the database file is attached from the app's
        /// |DataDirectory| through LocalDB, with Windows authentication.
        /// </summary>
        public const string webconfigGridConnectionString = "<add name=\"NORTHWNDConnectionString\" connectionString=\"Data Source=(LocalDB)\\v11.0;AttachDbFilename=|DataDirectory|\\NORTHWND.MDF;Integrated Security=True\" providerName=\"System.Data.SqlClient\" />";
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE; the path methods append a version number as a
        /// further subkey.
        /// </summary>
        public const string essentialStudioPath = "SOFTWARE\\Syncfusion\\Essential Suite\\InstalledVersions";
        /// <summary>
        /// Relative paths to sample-browser launchers, one per platform; each folder name matches
        /// one of the platform strings below.
        /// </summary>
        public const string sampleBrowserPathASPNETMVC = "Infrastructure\\StartSampleBrowser\\ASPNET MVC\\StartSampleBrowserWPF.exe";
        public const string sampleBrowserPathASPMVCClassic = "Infrastructure\\StartSampleBrowser\\ASPNET MVC (Classic)\\StartSampleBrowserWindows.exe";
        public const string sampleBrowserPathASPNET = "Infrastructure\\StartSampleBrowser\\ASPNET\\StartSampleBrowserASP.exe";
        public const string mvcPlatform = "ASP.NET MVC";
        public const string mvcClassicPlatform = "ASP.NET MVC (Classic)";
        public const string aspNetPlatform = "ASP.NET";
        /// <summary>
        /// Two Razor script tags in one string, split by a newline.
        /// </summary>
        public const string OlapClientScriptString = "<script src=\"@Url.Content(\"~/Scripts/rgbcolor.js\")\"></script> \n <script src=\"@Url.Content(\"~/Scripts/canvg.js\")\"></script>";


        internal string DesktopTheme { get; set; }
        internal string MobileTheme { get; set; }
        internal bool IsDesktop { get; set; }
        internal bool IsMobile { get; set; }
        internal bool IsCompressStyle { get; set; }
        internal bool IsCompressScript { get; set; }
        internal string SelectedLanguage { get; set; }



        /// <summary>
        /// Page snippets register Site.css and render the script manager with combining and
        /// minifying both off; the ASPX forms use &lt;%= %&gt; and the Razor forms use @().
        /// </summary>
        internal string CSharpASPXStyleManagerScript = "\r\n<%=Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");})%>\r\n";
        internal string CSharpRazorStyleManagerScript = "\r\n@(Html.Syncfusion().StyleManager().Combine(false).Minify(false).Register(s => {  s.Add(\"~/Content/Site.css\");}))\r\n";
        internal string CSharpASPXScriptMangerScript = "<%=Html.Syncfusion().ScriptManager().Combine(false).Minify(false)%>\r\n";
        internal string CSharpRazorScriptMangerScript = "@{Html.Syncfusion().ScriptManager().Combine(false).Minify(false).Render();}\r\n";


        /// <summary>
        /// The VB forms call Render and then set Minify and Combine as separate statements; the
        /// VBStyle strings below match these lines word for word.
        /// </summary>
        internal string VBASPXStyleManagerScript = "\r\n<% Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false %>\r\n";
        internal string VBRazorStyleManagerScript = "\r\n@code\r\n Dim styleManager = Html.Syncfusion.StyleManager \r\nstyleManager.Register(Function(s) s.Add(\"~/Content/Site.css\")) \r\nstyleManager.Render() \r\nstyleManager.Minify = false \r\nstyleManager.Combine = false \r\nEnd Code\r\n";
        internal string VBASPXScriptManagerScript = "<%= Html.Syncfusion().ScriptManager().Combine(false).Minify(false) %>\r\n";
        internal string VBRazorcriptManagerScript = "@code\r\nHtml.Syncfusion().ScriptManager().Combine(false).Minify(false).Render() \r\nEnd Code\r\n";

        /// <summary>
        /// Markup in these strings uses '|' wherever a double quote belongs, so the C# literal
        /// needs no escaped quotes.
        /// </summary>
        internal string AspxJSAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftAjax.js|) %>| type=|text/javascript|></script>\r\n";
        internal string AspxJSMVCAjax = "\r\n<script src=|<%: Url.Content(|~/Scripts/MicrosoftMvcAjax.js|) %>| type=|text/javascript|></script>\r\n";
        internal string RazorJSAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftAjax.js|)| type=|text/javascript|></script>\r\n";
        internal string RazorJSMVCAjax = "\r\n<script src=|@Url.Content(|~/Scripts/MicrosoftMvcAjax.js|)| type=|text/javascript|></script>\r\n";

        internal string ASPXDesktopMaster = "Site.Master";
        internal string CSharpRazorDesktopMaster = "_Layout.cshtml";
        internal string VBRazorDesktopMaster = "_Layout.vbhtml";


        internal string CSSAspxContentScript = "<link href=|../../Content/Site.css| rel=|stylesheet| type=|text/css| />";
        internal string CSSRazorContentScript = "<link href=|@Url.Content(|~/Content/Site.css|)| rel=|stylesheet| type=|text/css| />";

       
        /// <summary>
        /// Each true and false pair differs only in its boolean arguments, so either form can be
        /// found in page text and the other written in its place.
        /// </summary>
        internal string ScriptCompressTrue = "Syncfusion().ScriptManager().Combine(true).Minify(true)";
        internal string ScriptCompressFalse = "Syncfusion().ScriptManager().Combine(false).Minify(false)";
        internal string CSharpStyleCompressTrue = "Syncfusion().StyleManager().Combine(true).Minify(true)";
        internal string CSharpStyleCompressFalse = "Syncfusion().StyleManager().Combine(false).Minify(false)";

        /// <summary>
        /// These equal the Minify and Combine lines inside the VB style snippets, so compression
        /// can be switched one setting at a time.
        /// </summary>
        internal string VBStyleMinifyTrue = "styleManager.Minify = true";
        internal string VBStyleMinifyFalse = "styleManager.Minify = false";
        internal string VBStyleCombineTrue = "styleManager.Combine = true";
        internal string VBStyleCombineFalse = "styleManager.Combine = false";
      
       
        internal string baseAssemblyVersion = "1300";
        internal string MVC5WebVConfigWebServerString = "<system.webServer>";
        internal string MVC5WebConfigWebServerFindString = "</system.web>";
        /// <summary>
        /// The replace text begins with the find text, so the closing &lt;/system.web&gt; tag is
        /// kept and an empty system.webServer section follows it.
        /// </summary>
        internal string MVC5WebConfigWebServerReplaceString = "</system.web>\r\n<system.webServer>\r\n<validation validateIntegratedModeConfiguration=\"false\" />\r\n<modules></modules>\r\n<handlers></handlers>\r\n</system.webServer>";
        /// <summary>
        /// The self-closing compilation element is found and replaced by an open one that holds an
        /// empty assemblies list.
        /// </summary>
        internal string MVC5WebConfigFindString451 = "<compilation debug=\"true\" targetFramework=\"4.5.1\" />";
        internal string MVC5WebConfigFindString45 = "<compilation debug=\"true\" targetFramework=\"4.5\" />";
        internal string MVC5WebCofigAssembliesReplaceString451 = "\r\n<compilation debug=\"true\" targetFramework=\"4.5.1\">\n<assemblies>\n </assemblies>\n </compilation>";
        internal string MVC5WebCofigAssembliesReplaceString45 = "\r\n<compilation debug=\"true\" targetFramework=\"4.5\">\n<assemblies>\n </assemblies>\n </compilation>";
        internal string MVC5WebConfigNamespceFindString45 = "<httpRuntime targetFramework=\"4.5\" />";
        internal string MVC5WebConfigNamespceFindString451 = "<httpRuntime targetFramework=\"4.5.1\" />";
        /// <summary>
        /// Holds the 4.5 httpRuntime line; where the 4.5.1 find string matched, the caller writes
        /// 4.5.1 in its place.
        /// </summary>
        internal string MVC5WebConfigNamespceReplaceString = "<httpRuntime targetFramework=\"4.5\"/>\r\n<pages><namespaces>\r\n<add namespace=\"System.Web.Helpers\" />\r\n<add namespace=\"System.Web.Mvc\" />\r\n<add namespace=\"System.Web.Mvc.Ajax\" />\r\n<add namespace=\"System.Web.Mvc.Html\" />\r\n<add namespace=\"System.Web.Optimization\" />\r\n<add namespace=\"System.Web.Routing\" />\r\n<add namespace=\"System.Web.WebPages\" />\r\n</namespaces></pages>\r\n<httpHandlers></httpHandlers>";


        public string GetBaseAssembliesInstallLocation(string version, TargetFramework frameworkVersion, MVCProjectWiardBase.MVCProjectVersions mvcVersion, TargetPlatform platForm)
        {
            if (version.Contains("11.4"))
                version = "11.4.0.26";
            else
                version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string subKey = essentialStudioPath;
            // The key for that version must exist: OpenSubKey returns null for a missing key, and
            // the next line reads from it.
            RegistryKey ReferenceKey = Registry.LocalMachine.OpenSubKey(subKey + "\\" + version);
            // The default value is joined directly to "precompiledassemblies", so it must already
            // end with a path separator.
            string path = ReferenceKey.GetValue("") as string;
            ReferenceKey.Close();
            // For ASP.NET, net40 and net45 get matching folders and every other framework goes to
            // 4.5.1; other platforms use only the MVC version, with MVC5 mapped to 4.5 and all
            // others to 4.0.
            if (platForm == TargetPlatform.ASPNET)
            {
                switch (frameworkVersion)
                {
                    case TargetFramework.net40:
                        path = path + "precompiledassemblies\\" + version + "\\4.0\\";
                        break;
                    case TargetFramework.net45:
                        path = path + "precompiledassemblies\\" + version + "\\4.5\\";
                        break;
                    default:
                        path = path + "precompiledassemblies\\" + version + "\\4.5.1\\";
                        break;
                }

            }
            else
            {
                if (mvcVersion == MVCProjectWiardBase.MVCProjectVersions.MVC5)
                    path = path + "precompiledassemblies\\" + version + "\\4.5\\";
                else
                    path = path + "precompiledassemblies\\" + version + "\\4.0\\";
            }

            return path;
        }

        /// <summary>
        /// The MVC version enum name becomes the last folder, e.g. ...\MVC\MVC4\; all three
        /// switch branches build the same path.
        /// </summary>
        public string GetMVCAssembliesInstallLocation(string version, MVCProjectWiardBase.MVCProjectVersions mvc)
        {
            if (version.Contains("11.4"))
                version = "11.4.0.26\\";
            else
                version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string subKey = essentialStudioPath;
            // Same registry lookup as in GetBaseAssembliesInstallLocation; for the 11.4 case the
            // version string carries a trailing backslash into both the key name and the path.
            RegistryKey ReferenceKey = Registry.LocalMachine.OpenSubKey(subKey + "\\" + version);
            string path = ReferenceKey.GetValue("") as string;
            ReferenceKey.Close();
            switch (mvc)
            {
                case MVCProjectWiardBase.MVCProjectVersions.MVC3:
                    path = path + "precompiledassemblies\\" + version + "\\MVC\\"+mvc+"\\";
                    break;
                case MVCProjectWiardBase.MVCProjectVersions.MVC4:
                    path = path + "precompiledassemblies\\" + version + "\\MVC\\" +mvc + "\\";
                    break;
                default:
                    path = path + "precompiledassemblies\\" + version + "\\MVC\\" + mvc + "\\";
                    break;
            }       

            return path;
        }

        
    }
}
