using MVCProjectWiardBase;

namespace MVCProjectTemplate
{
    /// <summary>
    /// A class to hold Configuration values 
    /// </summary>
    internal static class MigrationConfigurations
    {
        /// <summary>
        /// Set before a MigrationModel is created; the constructor picks the XML folder and the
        /// version list from it.
        /// </summary>
        public static PlatFormName platformName;
        public static bool assembliesFromGac = false;
    }
}
