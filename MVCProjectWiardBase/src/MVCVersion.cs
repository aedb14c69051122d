/*
 * Holds a nullable numeric id and a text description, both settable.
 */
namespace MVCProjectWiardBase
{
    public class MVCVersion
    {
        #region Properties

        public int? VersionID { get; set; }

        public string VersionDesc { get; set; }

        #endregion
    }
}
