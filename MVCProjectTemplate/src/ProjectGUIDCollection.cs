/*
 * Holds fixed strings of braced GUIDs as public constants on one class with no methods or state;
 * some values are a single GUID and others are several GUIDs joined by semicolons.
 */
namespace MVCProjectTemplate
{
    /// <summary>
    /// Being const, these values are compiled into each caller, so changing one needs dependent
    /// code rebuilt.
    /// </summary>
    public class ProjectGUIDCollection
    {
        /// <summary>
        /// Entries are separated by semicolons with no spaces, so an exact string match depends on
        /// this order and spacing.
        /// </summary>
        public const string ASP_NET_MVC3_CSharp = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        public const string ASP_NET_MVC3_VB = "{E53F8FEA-EAE0-44A6-8774-FFD645390401};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        public const string ASP_NET_MVC4_CSharp = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        public const string ASP_NET_MVC4_VB = "{E3E379DF-F4C6-4180-9B81-6769533ABE47};{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        /// <summary>
        /// Same text as ASP_NET_CSharp, so an exact string match cannot tell the two apart.
        /// </summary>
        public const string ASP_NET_MVC5_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        public const string ASP_NET_MVC5_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        /// <summary>
        /// Same GUID as the last entry of the C# lists, but upper case, so it equals that entry
        /// only under a case-insensitive comparison.
        /// </summary>
        public const string CSharpLanguage = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        public const string ASP_NET_CSharp = "{349c5851-65df-11da-9384-00065b846f21};{fae04ec0-301f-11d3-bf4b-00c04f79efbc}";
        public const string ASP_NET_VB = "{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
        public const string ASP_NET5_CSharp = "{8BB2217D-0F2D-49D1-97BC-3654ED321F3B}";
    }
}
