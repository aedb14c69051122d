namespace MVCProjectTemplate
{
    /// <summary>
    /// The platform a project is created or converted for.
    /// </summary>
    public enum TargetPlatform
    {
        None,
        /// <summary>
        /// The newer MVC platform.
        /// </summary>
        JS,
        /// <summary>
        /// The classic MVC platform.
        /// </summary>
        MVC,
        ASPNET
    }
}
