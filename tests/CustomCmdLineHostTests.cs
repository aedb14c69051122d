/*
 * Checks that separate CustomCmdLineHost instances give the T4 engine the same templating
 * AppDomain.
 */
using System;
using Microsoft.VisualStudio.TextTemplating;
using MVCProjectWiardBase;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class CustomCmdLineHostTests
    {
        /// <summary>
        /// The host is built by reflection from the assembly holding ErrorLog, allowing a
        /// non-public constructor.
        /// </summary>
        private static ITextTemplatingEngineHost NewHost()
        {
            // GenerateT4Template makes a new host for every template that it renders.
            return (ITextTemplatingEngineHost)Activator.CreateInstance(typeof(ErrorLog).Assembly.GetType("MVCProjectWiardBase.CustomCmdLineHost"), true);
        }

        [Fact]
        public void EveryRunReusesOneTemplatingDomain()
        {
            Assert.Same(NewHost().ProvideTemplatingAppDomain(string.Empty), NewHost().ProvideTemplatingAppDomain(string.Empty));
        }
    }
}
