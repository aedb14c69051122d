/*
 * Code-behind for the feature selection user control; the constructor only builds the control from
 * its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for FeaturesViewSelection.xaml
    /// </summary>
    public partial class FeaturesViewSelection : UserControl
    {
        public FeaturesViewSelection()
        {
            this.InitializeComponent();

        }
    }
}
