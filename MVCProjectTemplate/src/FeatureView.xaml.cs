using System.Windows;
using System.Windows.Controls;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for FeatureView.xaml
    /// </summary>
    public partial class FeatureView : UserControl
    {
        /// <summary>
        /// Builds the visual tree declared in FeatureView.xaml before the control is used.
        /// </summary>
        public FeatureView()
        {
            this.InitializeComponent();
        }
    }
}
