using System.Windows.Controls;

namespace MVCProjectTemplate

{
    /// <summary>  
    /// Interaction logic for AppBarView.xaml  
    /// </summary>  
    public partial class AppBarView : UserControl
    {
        /// <summary>  
        /// Initializes a new instance of the <see cref="AppBarView"/> class.  
        /// </summary>  
        public AppBarView()
        {
            // Loads the XAML layout and wires its named elements; without this call the panel
            // shows nothing.
            InitializeComponent();
        }
    }
}
