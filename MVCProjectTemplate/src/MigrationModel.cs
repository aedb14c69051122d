/*
 * Builds the list of installed versions offered when converting a project. The constructor gets
 * the install location, picks the Xml Files folder for MigrationConfigurations.platformName and
 * fills Versions from Versions.xml through GetVersionList or ASPNETMVCGetVersionList. Both keep
 * only ids that appear in InstalledVersion's registry scan. MigrationConfigurations.platformName
 * must be set before construction because the field initializer and the constructor read it.
 * LocationSelectedIndex writes the GAC choice back into MigrationConfigurations.assembliesFromGac.
 */
using EnvDTE;
using Microsoft.Win32;
using MVCProjectWiardBase;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace MVCProjectTemplate
{
    public class MigrationModel
    {
        /// <summary>
        /// Replaced as a whole by the constructor; GetVersionList and ASPNETMVCGetVersionList also
        /// reset SelectedIndex to 0.
        /// </summary>
        private ObservableCollection<string> versions;
        public ObservableCollection<string> Versions
        {
            get { return versions; }
            set { versions = value; }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; }
        }
        private string _vXmlPath = string.Empty;
        public string BuildInstalledPath = string.Empty;
        ProjectWizardBase _projectWizardBase = new ProjectWizardBase();
        /// <summary>
        /// Reassigned on every InstalledVersion call and closed there after use.
        /// </summary>
        public RegistryKey Key, VersionKey;

        /// <summary>
        /// Set per registry subkey in InstalledVersion; true when the subkey's "Essential Studio"
        /// value names a matching platform.
        /// </summary>
        public bool PlatformRegistryEntry = false;
        public string PlatformName
        {
            get { return _platformName; }
            set { _platformName = value; }
        }
        /// <summary>
        /// Read once when the object is created; assigning PlatformName later does not change
        /// MigrationConfigurations.platformName.
        /// </summary>
        private string _platformName = MigrationConfigurations.platformName.ToString();
        /// <summary>
        /// Accumulates across InstalledVersion calls and is never cleared; Contains keeps each id
        /// once.
        /// </summary>
        public List<string> Versionid = new List<string>();
        private string _installedLocation;
        private int _locationSelectedIndex;
        public int LocationSelectedIndex
        {
            get { return _locationSelectedIndex; }
            set
            {
                _locationSelectedIndex = value;
                // Index 0 means assemblies come from the GAC; any other index sets false. The
                // constructor sets 0, so the default is true.
                MigrationConfigurations.assembliesFromGac = _locationSelectedIndex == 0 ? true : false;
            }
        }

        /// <summary>
        /// construcotor
        /// </summary>
        public MigrationModel()
        {
            _installedLocation = _projectWizardBase.GetBuildInstalledLocation();
            // The folder is appended directly to the install location, so that location has to end
            // with a backslash.
            _vXmlPath = (MigrationConfigurations.platformName == PlatFormName.ASPNET) ? ((_installedLocation ) + "Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files") : ((_installedLocation ) + "Utilities\\Extensions\\ASP.NET MVC\\Project Conversion\\Xml Files");
            // Only MVCClassic uses GetVersionList; every other platform, ASPNET included, goes
            // through ASPNETMVCGetVersionList.
            Versions = (MigrationConfigurations.platformName == PlatFormName.MVCClassic) ? GetVersionList() : ASPNETMVCGetVersionList();
            LocationSelectedIndex = 0;
        }

        /// <summary>
        /// Get all version list avaiable in Version.xml
        /// </summary>
        /// <returns></returns>
        internal ObservableCollection<string> GetVersionList()
        {
            ObservableCollection<string> versions = new ObservableCollection<string>();
            List<string> ids;

            // In the designer no file is read and an empty list is returned.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                XDocument xdoc = XDocument.Load(_vXmlPath + "\\Versions.xml");

                foreach (var xEle in xdoc.Descendants(XName.Get("Version")))
                {
                    // Called once per element, so the registry is scanned again each time; the
                    // shared Versionid makes repeated calls return the same list.
                    ids = InstalledVersion();

                    // PreviousVersion wins over NextVersion. If neither exists, id is empty and
                    // matches no installed version.
                    string id = (xEle.Attribute(XName.Get("PreviousVersion")) != null) ? xEle.Attribute(XName.Get("PreviousVersion")).Value.ToString() : ((xEle.Attribute(XName.Get("NextVersion")) != null) ? xEle.Attribute(XName.Get("NextVersion")).Value.ToString() : string.Empty);

                    foreach (string version in ids)
                    {
                        // Versionid holds each installed version once, so an id is added at most
                        // once.
                        if (id == version)
                            versions.Add(id);
                    }
                }
            }

            SelectedIndex = 0;
            return versions;
        }

        /// <summary>
        ///  Get all versions list avaiable for ASP.NET MVC Classic & Razor
        /// </summary>
        /// <returns></returns>
        internal ObservableCollection<string> ASPNETMVCGetVersionList()
        {
            List<string> ids;
            ObservableCollection<string> versions = new ObservableCollection<string>();

            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                XDocument xdoc = XDocument.Load(_vXmlPath + "\\Versions.xml");

                foreach (var xEle in xdoc.Descendants(XName.Get("Version")))
                {
                    // Each platform has its own attribute pair, and the Previous attribute is
                    // preferred over the Next one.
                    string id = string.Empty;
                    if (MigrationConfigurations.platformName == PlatFormName.ASPNET)
                        id = (xEle.Attribute(XName.Get("ASPNETPreviousVersion")) != null) ? xEle.Attribute(XName.Get("ASPNETPreviousVersion")).Value.ToString() : ((xEle.Attribute(XName.Get("ASPNETNextVersion")) != null) ? xEle.Attribute(XName.Get("ASPNETNextVersion")).Value.ToString() : string.Empty);
                    else
                        id = (xEle.Attribute(XName.Get("ASPNETMVCPreviousVersion")) != null) ? xEle.Attribute(XName.Get("ASPNETMVCPreviousVersion")).Value.ToString() : ((xEle.Attribute(XName.Get("ASPNETMVCNextVersion")) != null) ? xEle.Attribute(XName.Get("ASPNETMVCNextVersion")).Value.ToString() : string.Empty);

                    ids = InstalledVersion();

                    foreach (string version in ids)
                    {
                        if (id == version)
                        {
                            if (MigrationConfigurations.platformName == PlatFormName.ASPNET)
                                versions.Add(id);
                            else
                            {
                                string mvcVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                                if (Convert.ToInt32(id.Split(new char[] { '.' })[0]) <= 13)
                                {
                                    if (Convert.ToInt32(id.Split(new char[] { '.' })[0]) == 13)
                                    {
                                        if (Convert.ToInt32(id.Split(new char[] { '.' })[1]) == 1)
                                        {
                                            var path = (_installedLocation).Replace(mvcVersion, id) + "Utilities\\Sample Creator\\ASP.NET MVC\\SampleCreator.exe";
                                            if (System.IO.File.Exists(path))
                                            {
                                                versions.Add(id);
                                            }
                                        }
                                        else
                                        {
                                            versions.Add(id);
                                        }
                                    }
                                    else if (System.IO.File.Exists((_installedLocation).Replace(mvcVersion, id) + "Utilities\\Sample Creator\\ASP.NET MVC\\SampleCreator.exe"))
                                    {
                                        versions.Add(id);
                                    }
                                }
                                else
                                {
                                    versions.Add(id);
                                }
                            }
                        }
                    }
                }
            }

            SelectedIndex = 0;
            return versions;
        }

        /// <summary>
        /// Retrieve next version details.
        /// </summary>
        /// <returns></returns>
        internal string GetNextVersion()
        {
            // Every Version element overwrites nextVrsn, so the result is the last element's
            // NextVersion, or empty when it lacks one or there are none.
            string nextVrsn = string.Empty;
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                XDocument xdoc = XDocument.Load(_vXmlPath + "\\Versions.xml");

                foreach (var xEle in xdoc.Descendants(XName.Get("Version")))
                {
                    List<string> ids;
                    // The result is not used, but the call still rescans the registry into
                    // Versionid.
                    ids = InstalledVersion();
                    nextVrsn = (xEle.Attribute(XName.Get("NextVersion")) != null) ? xEle.Attribute(XName.Get("NextVersion")).Value.ToString() : string.Empty;
                }
            }
            return nextVrsn;
        }

        /// <summary>
        /// Get installed buils based on registry entry.
        /// </summary>
        /// <returns>List<string></returns>

        public List<string> InstalledVersion()
        {
            //First, check the registry to see if we have any of the registered values
            string id = string.Empty;
            // OpenSubKey with one argument opens the key read-only and returns null when it is
            // absent, in which case Versionid is returned unchanged.
            Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions");

            if (Key != null)
            {
                // Loop through each version of installed.
                foreach (String subKeyName in Key.GetSubKeyNames())
                {
                    // Only subkeys whose names do not start with a letter are read as version
                    // entries.
                    if (!Regex.IsMatch(subKeyName, "^[a-zA-Z]"))
                    {
                        PlatformRegistryEntry = false;
                        VersionKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Syncfusion\Essential Suite\InstalledVersions\" + subKeyName);
                        // The key's default value holds that version's install path, used in the
                        // file checks below.
                        BuildInstalledPath = VersionKey.GetValue("") as string;
                        id = subKeyName;                        
                        if (VersionKey.GetValue("Essential Studio") != null)
                        {
                            string pName = VersionKey.GetValue("Essential Studio").ToString();
                            if (!string.IsNullOrEmpty(pName) && pName.ToLower().Contains("asp.net mvc") ||  pName.ToLower().Contains("asp.net mvc (classic)") || pName.ToLower().Contains("asp.net)"))
                            {
                                // Reset for each subkey, so only a version whose own entry names
                                // a platform is accepted.
                                PlatformRegistryEntry = true;
                            }
                        }
                        VersionKey.Close();
                    }
                    // This check runs for every subkey, so for a name starting with a letter it
                    // reuses BuildInstalledPath, id and PlatformRegistryEntry from the last
                    // numeric subkey. A version is kept when any of the three sample-browser
                    // executables exists under its path or its registry entry named a platform.
                    if (File.Exists(BuildInstalledPath + "Infrastructure\\StartSampleBrowser\\ASPNET MVC\\StartSampleBrowserMVC.exe") || File.Exists(BuildInstalledPath + "Infrastructure\\StartSampleBrowser\\ASPNET MVC (Classic)\\StartSampleBrowserMVCClassic.exe") || File.Exists(BuildInstalledPath + "Infrastructure\\StartSampleBrowser\\ASPNET\\StartSampleBrowserASP.exe") || PlatformRegistryEntry)
                    {
                        if (!Versionid.Contains(id))
                            Versionid.Add(id);
                    }
                }
                Key.Close();
            }
            // Returns the shared list itself, so callers see ids that later calls add.
            return Versionid;
        }
    }
}
