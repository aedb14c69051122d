/*
 * Declares a COM-imported interface, bound by its GUID, for installing a package into an EnvDTE
 * project.
 */
using System.Runtime.InteropServices;

namespace NuGet.VisualStudio
{
    [ComImport]
    [Guid("4F3B122B-A53B-432C-8D85-0FAFB8BE4FF4")]
    public interface IVsPackageInstaller
    {
        void InstallPackage(string source, EnvDTE.Project project, string packageId, string version, bool ignoreDependencies);
    }
}
