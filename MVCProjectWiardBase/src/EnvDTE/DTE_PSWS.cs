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
