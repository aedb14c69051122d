using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace MVCProjectTemplate
{
    internal class GacApi
    {
        /// <summary>
        /// Binds to an export in a native DLL loaded by name, not through the .NET GAC classes.
        /// </summary>
        [DllImport("Syncfusion.dll", EntryPoint = "CreateAssemblyCache")]
        internal static extern IntPtr CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);
    }

    /// <summary>
    /// The native assembly cache. The methods stand in their slot order, since a call lands in the
    /// slot of the method's position; only QueryAssemblyInfo is called.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae")]
    internal interface IAssemblyCache
    {
        int UninstallAssembly();

        [PreserveSig]
        IntPtr QueryAssemblyInfo(int flags, [MarshalAs(UnmanagedType.LPWStr)] string assemblyName, ref AssemblyInfo assemblyInfo);

        int CreateAssemblyCacheItem();

        int CreateAssemblyScavenger();

        int InstallAssembly();
    }

    /// <summary>
    /// What QueryAssemblyInfo fills in: currentAssemblyPath receives the path, up to cchBuf
    /// characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AssemblyInfo
    {
        public int cbAssemblyInfo;
        public int assemblyFlags;
        public long assemblySizeInKB;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string currentAssemblyPath;
        public int cchBuf;
    }
}
