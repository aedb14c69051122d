/*
 * Decides whether an assembly can be referenced, either by reflection-loading its display name and
 * checking that it came from the global assembly cache, or by looking for its DLL in an installed
 * folder.
 */
namespace MVCProjectTemplate
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.IO;

    public class CommonValidations
    {
        public bool AssemblyExist(string assemblyName, string assemblyVersion, string insatalledPath, int index, string assembly)
        {
            bool found = false;
            try
            {
                // Index 0 selects the cache check; otherwise the path is plain concatenation, so
                // "C:\lib\" and "Foo" give "C:\lib\Foo.dll".
                if (index == 0)
                {
                    found = (System.Reflection.Assembly.ReflectionOnlyLoad(assembly)).GlobalAssemblyCache;
                }
                else if (File.Exists(insatalledPath + assemblyName + ".dll"))
                {
                    found = true;
                }
            }
            catch
            {
                // Any load failure reports false instead of throwing.
                return false;
            }
            return found;
        }

        private IEnumerable<string> GetSubdirectoriesContainingOnlyFiles(string path)
        {
            return Directory.GetDirectories(path, "*", SearchOption.AllDirectories)
                .Where(subdirectory => Directory.GetDirectories(subdirectory).Length == 0);
        }
    }
}
