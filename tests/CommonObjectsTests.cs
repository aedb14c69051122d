using System;
using System.Reflection;
using MVCProjectTemplate;
using MVCProjectWiardBase;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class CommonObjectsTests : IDisposable
    {
        private const string Root = "C:\\Install\\";
        /// <summary>
        /// The version of the assembly holding CommonObjects; it appears in the expected paths in
        /// place of the requested 13.1.0.21.
        /// </summary>
        private static readonly string Version = typeof(CommonObjects).Assembly.GetName().Version.ToString();
        /// <summary>
        /// Both keys are cleared on construction and again on Dispose, so keys left by an aborted
        /// run don't leak into a test.
        /// </summary>
        private readonly RegistryScope _registry = new RegistryScope(
            CommonObjects.essentialStudioPath + "\\" + Version,
            CommonObjects.essentialStudioPath + "\\11.4.0.26");
        private readonly CommonObjects _commonObjects = new CommonObjects();

        public CommonObjectsTests()
        {
            _registry.Set(CommonObjects.essentialStudioPath + "\\" + Version, "", Root);
            // Root ends in a backslash, so the expected paths join precompiledassemblies to it
            // directly.
            _registry.Set(CommonObjects.essentialStudioPath + "\\11.4.0.26", "", "D:\\Old\\");
        }

        public void Dispose()
        {
            _registry.Dispose();
        }

        [Theory]
        [InlineData(TargetFramework.net40, "4.0")]
        [InlineData(TargetFramework.net45, "4.5")]
        [InlineData(TargetFramework.net451, "4.5.1")]
        [InlineData(TargetFramework.net46, "4.5.1")]
        public void BaseAssembliesForASPNETFollowTheFramework(TargetFramework framework, string folder)
        {
            string path = _commonObjects.GetBaseAssembliesInstallLocation("13.1.0.21", framework, MVCProjectVersions.MVC4, TargetPlatform.ASPNET);

            Assert.Equal(Root + "precompiledassemblies\\" + Version + "\\" + folder + "\\", path);
        }

        [Theory]
        [InlineData(MVCProjectVersions.MVC5, "4.5")]
        [InlineData(MVCProjectVersions.MVC4, "4.0")]
        [InlineData(MVCProjectVersions.MVC3, "4.0")]
        public void BaseAssembliesForMVCFollowTheMVCVersion(MVCProjectVersions mvcVersion, string folder)
        {
            // With JS and net40 the framework is ignored: MVC5 gives the 4.5 folder, MVC4 and MVC3
            // both give 4.0.
            string path = _commonObjects.GetBaseAssembliesInstallLocation("13.1.0.21", TargetFramework.net40, mvcVersion, TargetPlatform.JS);

            Assert.Equal(Root + "precompiledassemblies\\" + Version + "\\" + folder + "\\", path);
        }

        [Fact]
        public void AVersionFrom114ReadsThe114Install()
        {
            string path = _commonObjects.GetBaseAssembliesInstallLocation("11.4.0.26", TargetFramework.net45, MVCProjectVersions.MVC4, TargetPlatform.ASPNET);

            Assert.Equal("D:\\Old\\precompiledassemblies\\11.4.0.26\\4.5\\", path);
            // The expected string has two backslashes before MVC, matching the path as the method
            // builds it for this version.
            Assert.Equal("D:\\Old\\precompiledassemblies\\11.4.0.26\\\\MVC\\MVC3\\", _commonObjects.GetMVCAssembliesInstallLocation("11.4.0.26", MVCProjectVersions.MVC3));
        }

        [Fact]
        public void MVCAssembliesAreInTheFolderOfTheMVCVersion()
        {
            string path = _commonObjects.GetMVCAssembliesInstallLocation("13.1.0.21", MVCProjectVersions.MVC4);

            Assert.Equal(Root + "precompiledassemblies\\" + Version + "\\MVC\\MVC4\\", path);
        }

        [Fact]
        public void AMissingInstallKeyThrows()
        {
            // Removing the keys early makes the lookups fail; Dispose still runs after the test
            // without error because missing keys are skipped.
            _registry.Dispose();

            // A missing install key surfaces as NullReferenceException rather than as an empty
            // path.
            Assert.Throws<NullReferenceException>(() => _commonObjects.GetBaseAssembliesInstallLocation("13.1.0.21", TargetFramework.net45, MVCProjectVersions.MVC5, TargetPlatform.JS));
            Assert.Throws<NullReferenceException>(() => _commonObjects.GetMVCAssembliesInstallLocation("13.1.0.21", MVCProjectVersions.MVC5));
        }
    }
}
