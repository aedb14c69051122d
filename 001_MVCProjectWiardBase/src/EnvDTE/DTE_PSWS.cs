using Microsoft.VisualStudio.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;

using System.IO;
using EnvDTE;
using System.Diagnostics.CodeAnalysis;
using NuGet.VisualStudio;
using Microsoft.VisualStudio.ComponentModelHost;

namespace EnvDTE
{
    //
    // Summary:
    //     Provides access to the objects in a project.
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable")]
    [ComImport]
    [Guid("8E2F1269-185E-43C7-8899-950AD2769CCF")]
    [DefaultMember("Item")]
    public interface ProjectItems : IEnumerable
    {
        /// <summary>
        /// Adds an existing file on disk to the project.
        /// </summary>
        [DispId(202)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ProjectItem AddFromFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Adds a folder from disk to the project.
        /// </summary>
        [DispId(204)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ProjectItem AddFromDirectory([In][MarshalAs(UnmanagedType.BStr)] string Directory);
    }

    /// <summary>
    /// Only the members the wizard uses are declared; the GUID and dispatch ids must match the COM
    /// interface or calls go to the wrong slot.
    /// </summary>
    [ComImport]
    [Guid("866311E6-C887-4143-9833-645F5B93F6F1")]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable")]
    [DefaultMember("Name")]
    public interface Project
    {
        string Name
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        ProjectItems ProjectItems
        {
            [DispId(202)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

namespace NuGet.VisualStudio
{
    [ComImport]
    [Guid("4F3B122B-A53B-432C-8D85-0FAFB8BE4FF4")]
    public interface IVsPackageInstaller
    {
        /// <summary>
        /// Installs a NuGet package into the given project; ignoreDependencies set to true skips
        /// the package's dependencies.
        /// </summary>
        void InstallPackage(string source, EnvDTE.Project project, string packageId, string version, bool ignoreDependencies);
    }
}
