/*
 * Carries the wizard's choices and paths: desktop and mobile products, features, themes,
 * compression switches, MVC version, config and project paths, and whether Razor is used. All
 * members are plain auto-properties, so the lists stay null until assigned.
 */
using System.Collections.Generic;

namespace MVCProjectWiardBase
{
    public class ProjectObjects
    {
        #region Properties
        public List<string> DesktopProducts { get; set; }

        public List<string> MobileProducts { get; set; }

        public List<string> FeatureList { get; set; }

        public string DesktopTheme { get; set; }

        public string MobileTheme { get; set; }

        public bool IsEnableCompressStyle {get;set;}

        public bool IsEnableCompressScript { get; set; }

        public string Product { get; set; }

        public MVCProjectVersions MVCVersion { get; set; }

        public string CommonConfigPath { get; set; }

        public string RazorConfigPath { get; set; }

        public string ProjectPath { get; set; }

        public bool IsRazor { get; set; }
        
        #endregion
    }
}
