namespace MVCProjectTemplate
{
    /// <summary>
    /// A static class holding details about Target project configurations.
    /// </summary>
    internal static class TargetProjectConfigurations
    {
        /// <summary>
        /// Holds product details and it's corresponding feature details.
        /// </summary>
        /// <remarks>
        /// This member will be initialized with selected product list, its corresponding feature list with current information.
        /// </remarks>
        public static System.Collections.ObjectModel.ObservableCollection<MVCProjectWiardBase.Product> ProductFeatureDetails;

        /// <summary>
        /// Holds selected MVC version.
        /// </summary>
        public static string SelectedMVCVersion = string.Empty;
        /// <summary>
        /// Holds selected view engine.
        /// </summary>
        public static string SelectedViewEngine = string.Empty;
        /// <summary>
        /// Holds selected theme.
        /// </summary>
        public static string SelectedTheme = string.Empty;
        /// <summary>
        /// Holds selected languages.
        /// </summary>
        public static string SelectedLanguage = string.Empty;
        /// <summary>
        /// Holds the details about assemblies location either from GAC or from installed location.
        /// </summary>
        public static string AssembliesFromGac = string.Empty;
        /// <summary>
        /// Comma-separated or otherwise, the format of this list is set by whoever writes it; it
        /// starts empty rather than null so string use before selection does not throw.
        /// </summary>
        public static string SelectedProductList = string.Empty;
        /// <summary>
        /// Holds a value indicates whether selected product details to be compressed or not.
        /// </summary>
        public static bool IsCompressStyleSheet = false;
        /// <summary>
        /// Holds a value indicates whether selected script details to be compressed or not.
        /// </summary>
        public static bool IsCompressScript = false;
        /// <summary>
        /// To Create Samples when Sample Creator Service is Included
        /// </summary>
        public static bool CreateSamples = false;
        /// <summary>
        /// Flag to indicate whether a Project is Conversion Project or not
        /// </summary>
        public static bool IsConversionProject = false;
        /// <summary>
        /// To Reference the necessary JS Olap Files
        /// </summary>
        public static bool IsNeedJSOlap = false;

        /// <summary>
        /// Stays null until a project object is assigned; code reading it must handle the null
        /// case.
        /// </summary>
        public static EnvDTE.Project Project = null;
    }
}
