/*
 * Holds a nullable numeric id and a text description, both settable.
 */
namespace MVCProjectWiardBase
{
    public class FrameworkVersions
    {
        #region Properties

        public int? VersionID { get; set; }

        public string VersionDesc { get; set; }

        #endregion
    }
}
