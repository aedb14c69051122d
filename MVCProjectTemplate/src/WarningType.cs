namespace MVCProjectTemplate
{
    /// <summary>
    /// The message that MissedAssembliesDialog shows: 1 gives the missing-assemblies text, any
    /// other value the conflict text.
    /// </summary>
    public static class WarningType
    {
        public const int MISSINGASSEMBLY = 1;
        public const int LOWERVERSION = 2;
    }
}
