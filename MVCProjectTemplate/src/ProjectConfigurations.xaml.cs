/*
 * Code-behind for the project configuration user control; the constructor only builds the control
 * from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for ProjectConfigurations.xaml
    /// </summary>
    public partial class ProjectConfigurations : UserControl
    {
        public ProjectConfigurations()
        {
            this.InitializeComponent();
        }
    }
}
