/*
 * Modal window listing assembly names with a choice to go on or stop. The constructor that takes a
 * list also shows the window and blocks until it closes. The caller then reads IsProceed, which
 * only the OK button sets to true.
 */
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
namespace MVCProjectTemplate
{
    #region class-MissedAssembliesDialog

    public partial class MissedAssembliesDialog: Window
    {
        #region Fields

        /// <summary>
        /// Read after the list-taking constructor returns; stays false on Cancel or Escape.
        /// </summary>
        public bool IsProceed;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MissedAssembliesDialog class
        /// </summary>
        public MissedAssembliesDialog()
        {
            // Builds the window without showing it.
            this.InitializeComponent();
        }

        public MissedAssembliesDialog(string location, List<string> missedlist,int messageType)
        {
            string messageText1 = "The project may not compile properly because the following assemblies are missing in your " + location + " location. Do you want to continue?";
            string messageText2 = "Existing reference assemblies version may differ from the latest version or the location. To migrate the project to the latest version, click Yes.";
            InitializeComponent();
            this.btnOk.Focus();
            // Shows a sorted view; the caller's list is left unchanged.
            MissedAssembliesList.ItemsSource=missedlist.OrderBy(h => h);
             // Requires a running WPF Application with a main window; the dialog is owned by it.
             this.Owner = Application.Current.MainWindow;
            // Only MISSINGASSEMBLY gives the missing-assemblies text; any other value shows the
            // conflict text.
            this.headerText.Content = messageType == WarningType.MISSINGASSEMBLY ? "Missing Assemblies": "Assemblies conflict";
            this.messageText.Text = messageType == WarningType.MISSINGASSEMBLY ? messageText1 : messageText2;
            // Blocks here, so the constructor returns only after the window closes.
            this.ShowDialog();
           
        }

        #endregion

        #region Events
            
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
           
            Close();
            // Set after Close, but still before ShowDialog returns to the constructor, because the
            // handler finishes first.
            IsProceed = true;
        }

        private void MissedAsssembly_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove is called only while the left button is down, the one case in which it
                // may be called.
                this.DragMove();
            }
        }


        private void MissedAsssembly_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Leaves IsProceed as it is, false for a new dialog.
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();

            IsProceed = false;
        }
        #endregion
    }
    #endregion
}
