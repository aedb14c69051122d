/*
 * Tests how FindInstalledMVCVersions reads HKLM keys for MVC 4, Web Stack 5 and Visual Studio
 * 2013. Each test starts with the four keys removed and a fresh empty temp folder that stands in
 * as the IDE install folder. Dispose removes the keys, the devenv.exe file and the folder.
 */
using System;
using System.IO;
using MVCProjectWiardBase;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class FindInstalledMVCVersionsTests : IDisposable
    {
        private const string Mvc4Key = @"SOFTWARE\Microsoft\ASP.NET MVC 4";
        private const string WebStack5Key = @"SOFTWARE\Microsoft\ASP.NET Web Stack 5";
        private const string VS2013Key = @"SOFTWARE\Microsoft\VisualStudio\12.0";
        private const string VS2015Key = @"SOFTWARE\Microsoft\VisualStudio\14.0";
        /// <summary>
        /// VS2015Key is listed only so that it is cleared; no test here sets it.
        /// </summary>
        private readonly RegistryScope _registry = new RegistryScope(Mvc4Key, WebStack5Key, VS2013Key, VS2015Key);
        private readonly string _ideFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly FindInstalledMVCVersions _find = new FindInstalledMVCVersions();

        public FindInstalledMVCVersionsTests()
        {
            Directory.CreateDirectory(_ideFolder);
        }

        public void Dispose()
        {
            _registry.Dispose();
            // Under Mono the backslash is part of the file name, so the file lies beside the folder.
            File.Delete(string.Format("{0}\\devenv.exe", _ideFolder));
            Directory.Delete(_ideFolder, true);
        }

        /// <summary>
        /// Points VS 2013's InstallDir at the temp folder and writes devenv.exe only when asked, so
        /// the file check can be tested on its own.
        /// </summary>
        private void InstallVS2013(bool withDevenv)
        {
            _registry.Set(VS2013Key, "InstallDir", _ideFolder);
            if (withDevenv)
            {
                File.WriteAllText(string.Format("{0}\\devenv.exe", _ideFolder), string.Empty);
            }
        }

        [Fact]
        public void TheRootKeyWinsOverTheRuntimeSubkey()
        {
            // With no key at all the path is empty, not null.
            Assert.Equal(string.Empty, _find.ASPMVC4InstalledPath());

            // The Runtime subkey is read while the root key has no InstallPath; once both are set,
            // the root's value wins.
            _registry.Set(Mvc4Key + @"\Runtime", "InstallPath", @"C:\Runtime\");
            Assert.Equal(@"C:\Runtime\", _find.ASPMVC4InstalledPath());

            _registry.Set(Mvc4Key, "InstallPath", @"C:\Root\");
            Assert.Equal(@"C:\Root\", _find.ASPMVC4InstalledPath());
        }

        [Fact]
        public void AnIDEKeyCountsOnlyWithDevenvInItsFolder()
        {
            InstallVS2013(false);
            // The InstallDir value alone doesn't count as an install.
            Assert.False(_find.IsVS2013Installed());

            InstallVS2013(true);
            Assert.True(_find.IsVS2013Installed());
        }

        [Fact]
        public void TheMVC5PathHasTheIDEFolderStripped()
        {
            _registry.Set(WebStack5Key + @"\Visual Studio 2013", "InstallPath", @"C:\Stack\Visual Studio 2013\");
            // Without VS 2013 detected, the Web Stack value is ignored and the result stays empty.
            Assert.Equal(string.Empty, _find.ASPMVC5InstalledPath());

            InstallVS2013(true);
            // With VS 2013 present, the trailing IDE folder is removed: C:\Stack\Visual Studio
            // 2013\ becomes C:\Stack\.
            Assert.Equal(@"C:\Stack\", _find.ASPMVC5InstalledPath());
        }
    }
}
