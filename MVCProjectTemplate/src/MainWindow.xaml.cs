/*
 * Code-behind for the wizard's WPF window, used in two modes. The parameterless constructor serves
 * new-project creation and clears IsConversionProject. The other marks a conversion of an existing
 * project, maps the platform name into ProjectConfigurator.targetPlatform, sets the GAC choice and
 * stores the project. Both set these flags before creating the MainWindowViewModel DataContext.
 * Escape closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Input;
using System.Resources;
using Syncfusion.Windows.Tools.Controls;
using MVCProjectWiardBase;
using EnvDTE;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Syncfusion.Windows.Tools.Controls.ChromelessWindow
    {
        public MainWindow()
        {
            TargetProjectConfigurations.IsConversionProject = false;
            DataContext = new MainWindowViewModel();
            InitializeComponent();
        }

        public MainWindow(Project project, PlatFormName platformName)
        {
            TargetProjectConfigurations.IsConversionProject = true;
            // Any platform other than MVC or MVCClassic maps to ASPNET.
            ProjectConfigurator.targetPlatform = (platformName == PlatFormName.MVC) ? TargetPlatform.JS: ((platformName == PlatFormName.MVCClassic) ? TargetPlatform.MVC : TargetPlatform.ASPNET);
            TargetProjectConfigurations.AssembliesFromGac = "Added From GAC";
            DataContext = new MainWindowViewModel();
            InitializeComponent();
            // The project is stored only after InitializeComponent has run.
            TargetProjectConfigurations.Project = project;
        }

        private void SyncfusionMVCWeb_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is compared by its enum name; closing here ends the ShowDialog call that
            // opened the window.
            if (e.Key.ToString() == "Escape")
            {
                Close();
            }
        }
    }
}
