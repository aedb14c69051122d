/*
 * Holds a nullable numeric id and a text description, both settable.
 */
namespace MVCProjectWiardBase
{
        public class MVCLanguage
        {
              #region Properties

        public int? LanguageID { get; set; }

        public string LanguageDesc { get; set; }

        #endregion
        }   
}
