// Stand-in for the vendor's image control that ProductSelection.xaml names (not served by any
// registry): a plain WPF image showing the path in Image, dimmed while IsDisabled is set.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Syncfusion.MVC.Toolbox.Design.Images
{
    public class ImageControl : Image
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image", typeof(string), typeof(ImageControl), new PropertyMetadata(null, OnImageChanged));

        public static readonly DependencyProperty IsDisabledProperty = DependencyProperty.Register(
            "IsDisabled", typeof(bool), typeof(ImageControl), new PropertyMetadata(false, OnIsDisabledChanged));

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public bool IsDisabled
        {
            get { return (bool)GetValue(IsDisabledProperty); }
            set { SetValue(IsDisabledProperty, value); }
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string path = e.NewValue as string;
            ((ImageControl)d).Source = string.IsNullOrEmpty(path) ? null : new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
        }

        private static void OnIsDisabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ImageControl)d).Opacity = (bool)e.NewValue ? 0.5 : 1.0;
        }
    }
}
