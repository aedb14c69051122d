/*
 * Holds a nullable numeric id and a text description, both settable.
 */
namespace MVCProjectWiardBase
{
    public class ViewEngine
    {
        #region Properties

        public int? ViewEngineID { get; set; }

        public string ViewEngineDesc { get; set; }

        #endregion
    }
}
