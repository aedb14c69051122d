/*
 * Holds the bindable model objects for products with checkable features, combo choices, themes and
 * script controls, each raising PropertyChanged so a bound WPF view can follow changes. A
 * Product's nullable IsChecked is summarized from its Feature items whenever it has any, and
 * setting it pushes the value down to every feature. Setting a Feature's IsChecked pushes back up
 * through its Product reference with the product's TriggerSet switched off, so the change reaches
 * the product without being copied to sibling features. That upward link works only after
 * Feature.Product has been assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace MVCProjectWiardBase
{
    /// <summary>
    /// Pairs a package version string with its parsed form.
    /// </summary>
    internal class NupkgVersion
    {
        public string StrVersion;
        public Version Version;
    }
    public class ProjectConfig
    {
        /// <summary>
        /// Static, so one reference is shared by all users in the process; nothing in this file
        /// assigns it, so it is null until some caller does.
        /// </summary>
        public static Microsoft.VisualStudio.Shell.Interop.IVsStatusbar statusBarInstance;
    }
    /// <summary>
    /// One selectable entry; its check state is its own value while it has no features and a
    /// summary of them once it has any.
    /// </summary>
    public class Product : INotifyPropertyChanged
    {
        private Visibility itemVisibility;
        public string Name { set; get; }
        public Visibility ItemVisibility
        {
            get
            {
                return itemVisibility;
            }
            set
            {
                itemVisibility = value;
                RaisePropertyChanged("ItemVisibility");
            }
        }

        /// <summary>
        /// Starts unchecked and is read back only while the Feature collection is empty.
        /// </summary>
        private bool? isChecked = false;
        /// <summary>
        /// While true, setting IsChecked copies the value into every feature; Feature's setter
        /// turns it off for its own call back into this product.
        /// </summary>
        private bool triggerSet = true;
        public bool TriggerSet
        {
            get { return triggerSet; }
            set
            {
                triggerSet = value;
            }
        }

        public bool? IsChecked
        {
            get
            {
                // Null from a feature counts as unchecked. Example: features true and false give
                // null for mixed, true and true give true, false and null give false.
                bool hasTrue = false, hasFalse = false;

                if (this.Feature.Count > 0)
                {
                    foreach (Feature item in this.Feature)
                    {
                        if (item.IsChecked ?? false)
                            hasTrue = true;
                        else
                            hasFalse = true;
                    }

                    if (hasTrue && hasFalse)
                        return null;
                    else if (hasTrue)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // With no features the stored value is returned, null included if a caller set
                    // null.
                    return isChecked;
                }
            }
            set
            {
                // Stored even when features exist, though the getter then ignores it until the
                // collection is empty.
                isChecked = value;

                if (TriggerSet)
                {
                    // Each feature setter calls back into this setter with TriggerSet off, so the
                    // loop does not recurse further; with three features, IsChecked is raised four
                    // times in all.
                    foreach (Feature feature in this.Feature)
                    {
                        feature.IsChecked = value;
                    }
                }

                RaisePropertyChanged("IsChecked");
            }
        }

        ObservableCollection<Feature> feature = new ObservableCollection<Feature>();
        /// <summary>
        /// Items added here are not linked back; each Feature's Product must be set separately for
        /// its changes to reach this product, and adding or removing items raises no IsChecked
        /// notification by itself.
        /// </summary>
        public ObservableCollection<Feature> Feature
        {
            get
            {
                return feature;
            }
            set
            {
                feature = value;
                RaisePropertyChanged("Feature");
                feature.CollectionChanged += feature_CollectionChanged;
            }
        }

        /// <summary>
        /// Unlike Feature, these items play no part in IsChecked.
        /// </summary>
        ObservableCollection<ComboFeatures> comboFeatures = new ObservableCollection<ComboFeatures>();
        public ObservableCollection<ComboFeatures> ComboFeatures
        {
            get
            {
                return comboFeatures;
            }
            set
            {
                comboFeatures = value;
                RaisePropertyChanged("ComboFeatures");
                comboFeatures.CollectionChanged += comboFeatures_CollectionChanged;
            }
        }

        void comboFeatures_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        void feature_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        public string Description { set; get; }
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
                this.RaisePropertyChanged("Source");
            }
        }

        private string source;

        /// <summary>
        ///  This methos is invoked to announce Property Changed.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// This event is called when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A plain field, not a property, so PropertyChanged never reports it; starts false.
        /// </summary>
        public bool? data = false;
    }
    /// <summary>
    /// Checkable child of a Product; it starts checked, while the product's own value starts
    /// unchecked.
    /// </summary>
    public class Feature : INotifyPropertyChanged
    {
        /// <summary>
        /// Setting it raises no notification and does not add this feature to the product's Feature
        /// collection.
        /// </summary>
        Product product;
        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        string text = string.Empty;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                RaisePropertyChanged("Text");
            }
        }

        ObservableCollection<string> controls = new ObservableCollection<string>();
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set
            {
                controls = value;
                RaisePropertyChanged("Controls");
            }
        }

        /// <summary>
        /// Starts checked, so a product whose features are all untouched reports true.
        /// </summary>
        bool? isChecked = true;
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                // Without a Product the value is only stored and announced.
                if (this.Product != null)
                {
                    // Clearing TriggerSet stops the product setter from copying this value to the
                    // sibling features. Example: unchecking one of three checked features leaves
                    // the other two checked, and the product then reports null.
                    this.Product.TriggerSet = false;
                    this.Product.IsChecked = value;
                    this.Product.TriggerSet = true;
                }

                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        ///  This methos is invoked to announce Property Changed.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// This event is called when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
    /// <summary>
    /// Holds a string collection ComboSelectedItems and a SelectedItem string for a combo; it has
    /// no check state, and its Product reference is only stored.
    /// </summary>
    public class ComboFeatures : INotifyPropertyChanged
    {
        Product product;
        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        string text = string.Empty;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                RaisePropertyChanged("Text");
            }
        }

        ObservableCollection<string> controls = new ObservableCollection<string>();
        public ObservableCollection<string> Controls
        {
            get
            {
                return controls;
            }
            set
            {
                controls = value;
                RaisePropertyChanged("Controls");
            }
        }

        ObservableCollection<string> comboSelectedItems = new ObservableCollection<string>();
        public ObservableCollection<string> ComboSelectedItems
        {
            get
            {
                return comboSelectedItems;
            }
            set
            {
                comboSelectedItems = value;
                RaisePropertyChanged("ComboSelectedItems");
            }
        }

        string selectedItem;
        /// <summary>
        /// Any string or null is accepted; it is not checked against ComboSelectedItems.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        ///  This methos is invoked to announce Property Changed.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// This event is called when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }


    /// <summary>
    /// Only IsSelected notifies; Name and the two color strings are plain auto-properties, and
    /// nothing here keeps one theme selected at a time.
    /// </summary>
    public class Theme : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string Color { set; get; }
        public string InnerColor { set; get; }

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        ///  This methos is invoked to announce Property Changed.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// This event is called when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Uses a plain bool, so unlike Product and Feature it has no mixed state; it starts unchecked
    /// and has no link to a Product.
    /// </summary>
    public class JSControl : INotifyPropertyChanged
    {
        public string Name { get; set; }
        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        ///  This methos is invoked to announce Property Changed.
        /// </summary>
        /// <param name="propertyname"></param>
        public void RaisePropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        /// <summary>
        /// This event is called when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
