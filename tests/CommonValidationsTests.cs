/*
 * Checks CommonValidations.AssemblyExist in both lookup modes: Gac resolves the given full
 * assembly name, InstalledLocation looks for the name plus .dll in the given folder.
 */
using System.IO;
using MVCProjectTemplate;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class CommonValidationsTests
    {
        private readonly CommonValidations _validations = new CommonValidations();

        [Fact]
        public void AGacAssemblyIsFoundByItsFullName()
        {
            string fullName = typeof(System.Xml.XmlDocument).Assembly.FullName;

            // The full name is taken from the loaded System.Xml, so it names an assembly that is
            // present.
            Assert.True(_validations.AssemblyExist("System.Xml", "4.0.0.0", string.Empty, (int)AssembliesFrom.Gac, fullName));
        }

        [Fact]
        public void AnInstalledAssemblyIsFoundAsAFileInTheInstalledPath()
        {
            // A random temp folder ending in a separator, so appending a file name gives a valid
            // path; the finally block deletes it even when an assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(folder + "Sample.Mvc.dll", string.Empty);

                // An empty file is enough, so only the file's presence is checked.
                Assert.True(_validations.AssemblyExist("Sample.Mvc", "1.0.0.0", folder, (int)AssembliesFrom.InstalledLocation, string.Empty));
                Assert.False(_validations.AssemblyExist("Other.Mvc", "1.0.0.0", folder, (int)AssembliesFrom.InstalledLocation, string.Empty));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ANameThatCannotBeResolvedIsNotFound()
        {
            // A full name that cannot be resolved must give false instead of an exception.
            Assert.False(_validations.AssemblyExist("No.Such", "1.0.0.0", string.Empty, (int)AssembliesFrom.Gac, "No.Such.Assembly, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
        }
    }
}
