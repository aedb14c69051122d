namespace MVCProjectTemplate
{
    /// <summary>
    /// Locations the assemblies can be referenced from.
    /// </summary>
    public enum AssembliesFrom : int
    {
        /// <summary>
        /// The numeric values are relied on: an index of 0 means a GAC lookup in
        /// CommonValidations.AssemblyExist.
        /// </summary>
        Gac = 0,
        InstalledLocation = 1,
    }
}
