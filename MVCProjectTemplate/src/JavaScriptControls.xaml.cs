/*
 * Code-behind for the JavaScript controls user control; the constructor only builds the control
 * from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for JavaScriptControls.xaml
    /// </summary>
    public partial class JavaScriptControls : UserControl
    {
        public JavaScriptControls()
        {
            this.InitializeComponent();
        }
    }
}
