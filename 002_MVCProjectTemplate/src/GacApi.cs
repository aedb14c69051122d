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
}
