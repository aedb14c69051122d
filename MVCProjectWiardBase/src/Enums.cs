/*
 * Declares named choice sets for message box buttons, platforms, project kinds, Visual Studio and
 * framework versions, language, view engine and themes. Seven of the ten give explicit values
 * starting at 1, so a zero or default value names no member in those seven.
 */
namespace MVCProjectWiardBase
{
    /// <summary>
    /// Values are implicit and start from zero, so default(MessageBoxButtonType) is Yes.
    /// </summary>
    public enum MessageBoxButtonType
    {
        Yes,
        No,
        OK,
        YesNo
    }

    public enum PlatFormName
    {
        MVCClassic,
        MVC,
        ASPNET
    }

    public enum ProjectType
    {
        Desktop = 1,
        Mobile = 2,
        Hybrid = 3
    }

    public enum ProjectVSVersion
    {
        VS2010 = 1,
        VS2012 = 2,
        VS2013 = 3,
        VS2015 = 4

    }

    public enum ProjectFrameworkVersions
    {
        Net40 = 1,
        Net45 = 2,
        Net451 = 3,
        Net46 = 4
    }

    public enum MVCProjectLanguage
    {
        CSharp = 1,
        VB = 2
    }

    public enum MVCProjectVersions
    {
        MVC3 = 1,
        MVC4 = 2,
        MVC5 = 3
    }

    public enum MVCProjectViewEngine
    {
        Razor = 1,
        ASPX = 2
    }

    /// <summary>
    /// Values run from 1 to 14 without gaps.
    /// </summary>
    public enum DesktopProjectThemes
    {
        Office2007Blue = 1,
        Office2007Black = 2,
        Office2007Silver = 3,
        Vista = 4,
        Midnight = 5,
        Sandune = 6,
        VS2010 = 7,
        Almond = 8,
        Blend = 9,
        Blueberry = 10,
        Marble = 11,
        Monochrome = 12,
        Olive = 13,
        Turquoise = 14
    }

    public enum MobileProjectThemes
    {
        BlueLight,
        DarkNight,
        Spinach,
        MetroBlue
    }
}
