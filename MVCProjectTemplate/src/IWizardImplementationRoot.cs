/*
 * Implements the Visual Studio template wizard that creates a project from the user's choices in a
 * dialog. RunStarted reads the template replacement parameters and maps the framework, Visual
 * Studio version and platform to enums. It then creates the solution, shows MainWindow modally and
 * copies the selections the dialog leaves in TargetProjectConfigurations into instance enums and
 * the static ProjectConfigurator. RunFinished cancels when the selection is "CloseApp" or empty;
 * otherwise it picks a template zip through TargetProjectTemplate, adds that project to the
 * solution and resets the shared selection. RunFinished depends on dte and the selection that
 * RunStarted sets, so the two must run in that order.
 */
using Microsoft.VisualStudio.TemplateWizard;
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using System.IO;
using System.Text.RegularExpressions;
using MVCProjectWiardBase;
using MVCProjectTemplate;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Interface class to Visual Studio
    /// </summary>
    public class IWizardImplementationRoot : IWizard
    {
        /// <summary>
        /// Never read; the wizard outcome is tracked through _customMessageRoot instead.
        /// </summary>
        private bool bProAdd = true;
        /// <summary>
        /// Both come from the replacement dictionary in RunStarted and are passed to
        /// AddFromTemplate as the target folder and project name.
        /// </summary>
        string _destinationPath = string.Empty;
        string _projectName = string.Empty;
        /// <summary>
        /// Holds dte.Version, the Visual Studio version string, and not a folder path; it is passed
        /// on as ProjectConfigurator.targetvspath.
        /// </summary>
        string _vsinstallpath = string.Empty;
        string _solutionPath = string.Empty;
        string sProject = string.Empty;
        /// <summary>
        /// Assigned in RunStarted; RunFinished dereferences it without a check, so it relies on
        /// RunStarted having succeeded that far.
        /// </summary>
        DTE2 dte = null;
        /// <summary>
        /// Product list chosen in the dialog; "CloseApp" or empty means the user cancelled, and
        /// both RunFinished and ShouldAddProjectItem throw WizardCancelledException in that case.
        /// </summary>
        string _customMessageRoot = string.Empty;
        /// <summary>
        /// Static, so these survive between wizard runs in the same process; RunStarted overwrites
        /// all but MobTheme and copies them into ProjectConfigurator.
        /// </summary>
        public static string DeskTheme = string.Empty;
        public static string MobTheme = string.Empty;
        public static string sScriptCombine = string.Empty;
        public static string sStyleCombine = string.Empty;
        MainWindow _wizardForm;
        ProjectFrameworkVersions _targetFramework;
        MVCProjectLanguage _projectLanguage;
        MVCProjectVersions _projectMVCVersion;
        MVCProjectViewEngine _projectViewEngine;
        ProjectVSVersion _targetVisualStudio;
        TargetPlatform _targetPlatform;

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        /// <param name="projectItem"></param>
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        /// <param name="project"></param>
        public void ProjectFinishedGenerating(Project project)
        {
        }

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        /// <param name="projectItem"></param>
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }


        /// <summary>
        /// Retrieves file name based on the selected versions and programming language.
        /// </summary>
        private string TargetProjectTemplate()
        {
            // Every branch assigns a name, so the result is never empty. Example: JS platform,
            // MVC4, Net45, Razor, CSharp goes to the MVC4 non-Net40 branch and yields
            // "SyncMvc4CsRzr.zip".
            string sZipFileName = string.Empty;

            // Any platform other than JS, including MVC, takes the "Classic" branch below.
            if (_targetPlatform == TargetPlatform.JS)
            {
                if (_projectMVCVersion == MVCProjectVersions.MVC3)
                {
                    // For JS on .NET 4.0 the view engine is not consulted; only Razor templates
                    // exist for this case.
                    if (_targetFramework == ProjectFrameworkVersions.Net40)
                    {
                        sZipFileName = (_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsRzr40.zip" : "SyncMvc3VbRzr40.zip";

                    }
                    else
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsRzr.zip" : "SyncMvc3VbRzr.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3Cs.zip" : "SyncMvc3Vb.zip");
                    }
                }
                else if (_projectMVCVersion == MVCProjectVersions.MVC4)
                {
                    if (_targetFramework == ProjectFrameworkVersions.Net40)
                    {
                        sZipFileName = (_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsRzr40.zip" : "SyncMvc4VbRzr40.zip";
                    }
                    else
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsRzr.zip" : "SyncMvc4VbRzr.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4Cs.zip" : "SyncMvc4Vb.zip");
                    }
                }
                else
                {
                    // Any version other than MVC3 or MVC4 lands here, where neither framework nor
                    // view engine changes the name.
                    sZipFileName = (_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc545CsRzr.zip" : "SyncMvc545VbRzr.zip";
                }
            }
            else
            {
                if (_projectMVCVersion == MVCProjectVersions.MVC3)
                {
                    // Classic names add "40" for .NET 4.0 and choose Razor or ASPX by view engine
                    // in both framework branches.
                    if (_targetFramework == ProjectFrameworkVersions.Net40)
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsRzrClassic40.zip" : "SyncMvc3VbRzrClassic40.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsClassi40c.zip" : "SyncMvc3VbClassic40.zip");
                    }
                    else
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsRzrClassic.zip" : "SyncMvc3VbRzrClassic.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc3CsClassic.zip" : "SyncMvc3VbClassic.zip");
                    }
                }
                else if (_projectMVCVersion == MVCProjectVersions.MVC4)
                {
                    if (_targetFramework == ProjectFrameworkVersions.Net40)
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsRzrClassic40.zip" : "SyncMvc4VbRzrClassic40.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsClassic40.zip" : "SyncMvc4VbClassic40.zip");
                    }
                    else
                    {
                        sZipFileName = (_projectViewEngine == MVCProjectViewEngine.Razor) ? ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsRzrClassic.zip" : "SyncMvc4VbRzrClassic.zip") : ((_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc4CsClassic.zip" : "SyncMvc4VbClassic.zip");
                    }
                }
                else
                {
                    sZipFileName = (_projectLanguage == MVCProjectLanguage.CSharp) ? "SyncMvc545CsRzrClassic.zip" : "SyncMvc545VbRzrClassic.zip";
                }
            }

            return sZipFileName;
        }

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        public void RunFinished()
        {
            // Checked before dte is touched; throwing WizardCancelledException tells the template
            // engine to abandon project creation.
            if (_customMessageRoot.Equals("CloseApp") || string.IsNullOrEmpty(_customMessageRoot))
            {
                throw new WizardCancelledException();
            }

            // GetProjectTemplate and AddFromTemplate are members of Solution2, not of the base
            // Solution interface.
            var solution = dte.Solution as EnvDTE80.Solution2;
            string sZipFileName = this.TargetProjectTemplate();

            // The second argument chooses the language folder in which the zip name is looked up:
            // "VisualBasic" for VB and "CSharp" otherwise.
            string projectTemplate = solution.GetProjectTemplate(sZipFileName, _projectLanguage == MVCProjectLanguage.VB ? "VisualBasic" : "CSharp");
            // Exclusive is false, so the project is added to the solution created in RunStarted
            // instead of replacing it.
            solution.AddFromTemplate(projectTemplate, _destinationPath, _projectName, false);
            // Static selection state outlives this run, so it is cleared here to keep a later run
            // from seeing stale choices.
            _customMessageRoot = string.Empty;

            TargetProjectConfigurations.SelectedProductList = string.Empty;
            ProjectConfigurator.targetPlatform = TargetPlatform.None;
        }

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        /// <param name="automationObject"></param>
        /// <param name="replacementsDictionary"></param>
        /// <param name="runKind"></param>
        /// <param name="customParams"></param>
        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            // Any exception is shown in a message box and swallowed; if it happens before the
            // selection is read, _customMessageRoot stays as it was and RunFinished cancels when
            // it is empty.
            try
            {
                dte = (DTE2)automationObject;
                // A missing key makes the indexer throw KeyNotFoundException, which the catch
                // below reports.
                _destinationPath = replacementsDictionary["$destinationdirectory$"];
                _projectName = replacementsDictionary["$safeprojectname$"]; ;
                _vsinstallpath = dte.Version;

                string targetFramework = replacementsDictionary["$targetframeworkversion$"];
                string installedPath = replacementsDictionary["$installpath$"];
                string tempType = replacementsDictionary["$TemplateType$"];

                // "4.0" maps to Net40 and "4.5" to Net45. The pattern's dots match any character,
                // so "4.5.1" and "4.5.2" both become Net451; anything else, such as "4.6", becomes
                // Net46.
                this._targetFramework = targetFramework.Equals("4.0") ? ProjectFrameworkVersions.Net40 : (targetFramework.Equals("4.5") ? ProjectFrameworkVersions.Net45 : (Regex.IsMatch(targetFramework, "4.5.[\\d]") ? ProjectFrameworkVersions.Net451 : ProjectFrameworkVersions.Net46));
                // The install path decides the version: containing "10.0" gives VS2010, "11.0"
                // gives VS2012, and anything else, for example a path with "12.0", gives VS2013.
                this._targetVisualStudio = (installedPath.Contains("10.0")) ? ProjectVSVersion.VS2010 : ((installedPath.Contains("11.0")) ? ProjectVSVersion.VS2012 : ProjectVSVersion.VS2013);

                // VS2010 puts the solution in the destination directory; later versions use the
                // separate solution directory.
                _solutionPath = (_targetVisualStudio == ProjectVSVersion.VS2010) ? replacementsDictionary["$destinationdirectory$"] : replacementsDictionary["$solutiondirectory$"];

                // Any template type containing "JS" selects JS; everything else selects MVC.
                this._targetPlatform = tempType.Contains("JS") ? TargetPlatform.JS : TargetPlatform.MVC;

                //creates VSSolution.
                dte.Solution.Create(_solutionPath, replacementsDictionary["$safeprojectname$"]);

                // These are written before ShowDialog, so they are already set while the dialog
                // runs.
                ProjectConfigurator.targetPlatform = this._targetPlatform;
                ProjectConfigurator.targerFrameworkVersion = _targetFramework;
                ProjectConfigurator.targetVisualStudioVersion = _targetVisualStudio;
                ProjectConfigurator.targetFramework = targetFramework;

                //Initalize wizard window
                _wizardForm = new MainWindow();
                // ShowDialog blocks until the window closes; the outcome comes back through the
                // static TargetProjectConfigurations, not through its return value.
                _wizardForm.ShowDialog();

                // A "CloseApp" or empty list skips reading the rest of the selection.
                _customMessageRoot = TargetProjectConfigurations.SelectedProductList;
                if (!_customMessageRoot.Equals("CloseApp") && !string.IsNullOrEmpty(_customMessageRoot))
                {
                    //Loads the user selected product details.                  
                    string sMVCVersion = TargetProjectConfigurations.SelectedMVCVersion;
                    string sLanguge = TargetProjectConfigurations.SelectedLanguage;
                    // For a bool, Convert.ToString gives "True" or "False", lower-cased here to
                    // "true" or "false".
                    IWizardImplementationRoot.sScriptCombine = Convert.ToString(TargetProjectConfigurations.IsCompressScript).ToLower();
                    IWizardImplementationRoot.sStyleCombine = Convert.ToString(TargetProjectConfigurations.IsCompressStyleSheet).ToLower();
                    IWizardImplementationRoot.DeskTheme = TargetProjectConfigurations.SelectedTheme;

                    //Conditions to get enum value
                    this._projectLanguage = (sLanguge.Contains("CSharp")) ? MVCProjectLanguage.CSharp : MVCProjectLanguage.VB;
                    // Any version that is neither "MVC3" nor "MVC4" becomes MVC5.
                    this._projectMVCVersion = (sMVCVersion.Contains("MVC3")) ? MVCProjectVersions.MVC3 : ((sMVCVersion.Contains("MVC4")) ? MVCProjectVersions.MVC4 : MVCProjectVersions.MVC5);
                    // Any view engine not containing "Razor" is treated as ASPX.
                    this._projectViewEngine = (TargetProjectConfigurations.SelectedViewEngine.Contains("Razor")) ? MVCProjectViewEngine.Razor : MVCProjectViewEngine.ASPX;

                    ProjectConfigurator.selectedProducts = _customMessageRoot;
                    ProjectConfigurator.deskTheme = DeskTheme;
                    ProjectConfigurator.sScriptCombine = sScriptCombine;
                    ProjectConfigurator.sStyleCombine = sStyleCombine;
                    ProjectConfigurator.includeSamples = TargetProjectConfigurations.CreateSamples;
                    // Only the presence of "GAC" in the text matters.
                    ProjectConfigurator.assembliesFromGac = (TargetProjectConfigurations.AssembliesFromGac.Contains("GAC")) ? true : false;

                    ProjectConfigurator.targetMVCVersion = _projectMVCVersion;
                    ProjectConfigurator.targetLanguage = _projectLanguage;
                    ProjectConfigurator.targetvspath = _vsinstallpath;
                }
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Overridden method of IWizard
        /// </summary>
        /// <param name="filePath"></param>
        public bool ShouldAddProjectItem(string filePath)
        {
            // When a selection exists every item is accepted; otherwise generation is cancelled by
            // throwing.
            if (_customMessageRoot != string.Empty && !_customMessageRoot.Equals("CloseApp"))
            {
                return true;
            }
            throw new WizardCancelledException("Wizard Cancelled Exception thrown");
        }
    }

    /// <summary>
    /// Process-wide holder for the wizard's settings; RunStarted fills it, RunFinished resets only
    /// the platform, and the getters below return whatever was last written, empty before
    /// RunStarted fills them.
    /// </summary>
    internal static class ProjectConfigurator
    {
        public static string selectedProducts = string.Empty;
        public static string deskTheme = string.Empty;
        public static string sScriptCombine = string.Empty;
        public static string sStyleCombine = string.Empty;
        public static bool includeSamples = false;
        public static bool assembliesFromGac = false;

        public static ProjectFrameworkVersions targerFrameworkVersion;
        public static string targetFramework = string.Empty;
        public static MVCProjectVersions targetMVCVersion;
        public static ProjectVSVersion targetVisualStudioVersion;
        public static string targetVisualStudio = string.Empty;
        public static MVCProjectLanguage targetLanguage;
        public static TargetPlatform targetPlatform;
        public static string targetvspath = string.Empty;
        /// <summary>
        /// Never read.
        /// </summary>
        public static bool shouldProceed;

        public static string GetSelectedProducts()
        {
            return selectedProducts;
        }

        public static string GetDesktopTheme()
        {
            return deskTheme;
        }

        public static string GetsScriptCom()
        {
            return sScriptCombine;
        }

        public static string GetsStyleCom()
        {
            return sStyleCombine;
        }
         
    }
}
