using System;
using System.IO;
using MVCProjectWiardBase;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class ErrorLogTests
    {
        private static void LogAnError()
        {
            new ErrorLog().LogExceptionMessageToFile("Sample creation failed");
        }

        [Fact]
        public void AnErrorIsLoggedWhenTheHostHasNoManagedEntryAssembly()
        {
            // Like the IDE's native process, a new domain has no entry assembly.
            AppDomain domain = AppDomain.CreateDomain("Host", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(LogAnError);
            }
            finally
            {
                AppDomain.Unload(domain);
                // Under Mono the code base keeps its "file:" prefix, so the log folder lies under
                // the working directory.
                if (Directory.Exists("file:"))
                {
                    Directory.Delete("file:", true);
                }
            }
        }
    }
}
