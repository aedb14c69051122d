/*
 * Code-behind for the product picker, a list of products whose check boxes and double-clicks
 * toggle each product's IsChecked flag, and whose current selection becomes the feature view's
 * data context when sample creation is on. Checking a box also makes its row the single selected
 * item, using a visual-tree search for the enclosing ListBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System;

namespace MVCProjectTemplate
{
    /// <summary>
    /// Interaction logic for ProductSelection.xaml
    /// </summary>
    public partial class ProductSelection : UserControl
    {
        public ProductSelection()
        {
            this.InitializeComponent();
            ProductListBox.SelectedIndex = 0;
        }

        private void ProductListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // The feature view follows the selection only while the shared CreateSamples flag is
            // set; otherwise its data context is left unchanged.
            if (TargetProjectConfigurations.CreateSamples)
            {
                FeatureViewSelection.DataContext = ProductListBox.SelectedItem;
            }
        }

        private void ProductListBox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ListBox lsBox = sender as ListBox;
            MVCProjectWiardBase.Product product = lsBox.SelectedItem as MVCProjectWiardBase.Product;

            if (product != null)
            {
                // A null or false IsChecked both become true, so double-clicking an unset product
                // checks it.
                if (product.IsChecked != null && product.IsChecked.Value)
                {
                    product.IsChecked = false;
                }
                else
                    product.IsChecked = true;
            }
        }
        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                ListBoxItem item = checkbox.TemplatedParent as ListBoxItem;
                ListBox list = ProductSelection.FindAncestor(item, typeof(ListBox)) as ListBox;
                if (list != null)
                {
                    // Deselects every other row's container so only the checked row stays
                    // selected; items without a generated container are skipped.
                    foreach (object lbi in list.Items)
                    {
                        ListBoxItem itm = list.ItemContainerGenerator.ContainerFromItem(lbi) as ListBoxItem;
                        if (itm != null && itm != item)
                        {
                            itm.IsSelected = false;
                        }
                    }


                }
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }
        public static Visual FindAncestor(Visual startingFrom, Type typeAncestor)
        {
            if (startingFrom != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(startingFrom);
                // Walks parents up the visual tree until one matches the requested type; it
                // returns null if the root is reached first.
                while (parent != null && !typeAncestor.IsInstanceOfType(parent))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
                Visual retValue = parent as Visual;

                return retValue;
            }
            return null;
        }

        private void checkBox_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                ListBoxItem item = checkbox.TemplatedParent as ListBoxItem;
            }
        }
    }
}
