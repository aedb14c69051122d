namespace MVCProjectTemplate
{
    /// <summary>
    /// The .NET Framework version of the target project; net46 stands for anything past 4.5.x.
    /// </summary>
    public enum TargetFramework
    {
        net30,
        net35,
        net40,
        net45,
        net451,
        net46
    }
}
