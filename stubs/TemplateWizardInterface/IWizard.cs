// Stand-in for Visual Studio's template-wizard interface assembly (not served by any registry):
// only the members that the project's two template wizards implement and call.
using System;
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    /// <summary>
    /// How a template is being run: as a new item, a new project or a multi-project template.
    /// </summary>
    public enum WizardRunKind
    {
        AsNewItem = 1,
        AsNewProject = 2,
        AsMultiProject = 3
    }

    /// <summary>
    /// The steps that Visual Studio calls on a template wizard while it creates from a template.
    /// </summary>
    public interface IWizard
    {
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);

        void ProjectFinishedGenerating(Project project);

        void ProjectItemFinishedGenerating(ProjectItem projectItem);

        bool ShouldAddProjectItem(string filePath);

        void BeforeOpeningFile(ProjectItem projectItem);

        void RunFinished();
    }

    /// <summary>
    /// Thrown by a wizard to stop the template run when the user cancels.
    /// </summary>
    public class WizardCancelledException : Exception
    {
        public WizardCancelledException()
        {
        }

        public WizardCancelledException(string message) : base(message)
        {
        }
    }
}
