// Stand-in for the vendor's WPF tools-controls assembly that MainWindow.xaml and
// MigrationWindow.xaml name (not served by any registry): plain WPF controls under the same names.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>
    /// The chromeless window: a plain window.
    /// </summary>
    public class ChromelessWindow : Window
    {
    }

    /// <summary>
    /// The tab navigation control: a plain tab control.
    /// </summary>
    public class TabNavigationControl : TabControl
    {
    }

    /// <summary>
    /// A page of the tab navigation control: a plain tab item.
    /// </summary>
    public class TabNavigationItem : TabItem
    {
    }
}
