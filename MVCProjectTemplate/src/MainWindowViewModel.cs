/*
 * Backs a WPF wizard window that either configures a new project or converts an existing one,
 * depending on the static ProjectConfigurator.targetPlatform and
 * TargetProjectConfigurations.IsConversionProject values. The constructor reads XML files under
 * the build install location and fills bindable lists of themes, MVC versions, view engines,
 * languages, assembly locations and products. Next copies the chosen settings into
 * TargetProjectConfigurations and moves to tab 1, and Back returns to tab 0. Create either records
 * the selected products or runs a conversion through WizardImplementation, then closes the window.
 * Several setters change other state: TargetMVCVersion edits ViewEngineList, TargetLanguage edits
 * ProductDetails, and IsNeedSamples toggles IsFeatureView.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Input;
using MVCProjectWiardBase;
using System.IO.Packaging;
namespace MVCProjectTemplate
{
    /// <summary>
    /// Main window view model for the ASP.NET MVC project templates
    /// </summary>
    internal class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Private Variables
        /// <summary>
        /// Holds the window header text MEssage
        /// </summary>
        private string _windowHeaderText = "Project Configuration Wizard";
        /// <summary>
        /// The suffix is cleared for new JS projects and kept during conversion only when the
        /// target is MVC; its setter raises no change notification, so it is only meaningful when
        /// set in the constructor.
        /// </summary>
        private string _classicName = " (Classic)";
        /// <summary>
        /// Defaults to true and is copied into TargetProjectConfigurations.IsNeedJSOlap by
        /// SaveProjectConfigurations.
        /// </summary>
        private bool _isNeedJSOlap = true;
        /// <summary>
        /// Back and Create start hidden; NextButtonClicked shows both and hides Next, and
        /// BackButtonClicked reverses that, so Next and Create are never shown together by these
        /// handlers.
        /// </summary>
        private Visibility _backButtonVisibility = Visibility.Collapsed;
        private Visibility _createButtonVisibility = Visibility.Collapsed;
        private Visibility _sampleCreatorVisibility = Visibility.Collapsed;

        /// <summary>
        /// Holds the project wizard base instance
        /// </summary>
        private ProjectWizardBase _projectWizardBase = new ProjectWizardBase();       
        /// <summary>
        /// Holds the MVCVersion
        /// </summary>
        private string _taregtMVCVersion = "MVC3";
        /// <summary>
        /// Holds the ViewEngine
        /// </summary>
        private string _targetViewEngine = "Razor";
        /// <summary>
        /// Holds the selected Language
        /// </summary>
        private string _targetLanguage = "CSharp";
        /// <summary>
        /// Holds the Assemblies location
        /// </summary>
        private string _assembliesLocation = "Added From GAC";
        /// <summary>
        /// Holds the IsCompressStyle value
        /// </summary>
        private bool _isCompressStyleSheet = true;
        /// <summary>
        /// Holds the IsCompressSCript Value
        /// </summary>
        private bool _isCompressScript = true;
        /// <summary>
        /// Holds the OLAP products
        /// </summary>
        private ObservableCollection<Product> _olapProducts;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MainWindowViewModel class.
        /// </summary>
        public MainWindowViewModel()
        {
            // Any exception during construction, such as a missing XML file or attribute, is shown
            // in a message box and not rethrown, so the window opens with whatever lists were
            // filled before the failure.
            try
            {
                // All collections are created first so that setters run later in the constructor
                // (TargetMVCVersion touches ViewEngineList, ProductSelectedValue touches
                // ProductDetails and ProductSelectedFeatures) never meet a null collection, even
                // when loading fails partway.
                DesktopThemes = new ObservableCollection<Theme>();
                MVCVersions = new ObservableCollection<string>();
                ViewEngineList = new ObservableCollection<string>();
                SelectedLanguageList = new ObservableCollection<string>();
                AssembliesAddedLocation = new ObservableCollection<string>();
                ProductDetails = new ObservableCollection<Product>();
                _olapProducts = new ObservableCollection<Product>();
                JSControlNames = new ObservableCollection<JSControl>();
                ProductSelectedFeatures = new ObservableCollection<string>();
                // Fallback values for ProductSelectedValue: if no product named "Grid" is found,
                // the name and description stay empty and both feature collections stay empty.
                ObservableCollection<ComboFeatures> comboBoxfeaturesCol = new ObservableCollection<ComboFeatures>();
                ObservableCollection<Feature> featuresCol = new ObservableCollection<Feature>();

                string name = string.Empty;
                string description = string.Empty;
                XDocument xmlDoc = null;
                // Only ASPNET gets the plain label; both MVC and JS map to "ASP.NET MVC", so every
                // later PlatformName == "ASP.NET MVC" check covers JS targets as well as MVC.
                PlatformName = ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET ? "ASP.NET" : "ASP.NET MVC";
                
                if (ProjectConfigurator.targetPlatform == TargetPlatform.JS || ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET)
                {
                    // Writes the backing field directly, so no notification is raised, which is
                    // harmless because nothing can subscribe before construction ends. Otherwise
                    // the field stays at its default, Visible, because Visibility.Visible is the
                    // enum's zero value.
                    _compressItemsVisibility = Visibility.Collapsed;                    
                }
                // New JS projects get an extra control list from a separate XML file: every
                // Control element's name attribute becomes an unchecked JSControl. A Control
                // element without a name attribute throws and ends the constructor through the
                // outer catch.
                if (!TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                {
                    SampleCreatorVisibility = Visibility.Visible;
                    NextButtonVisibility = Visibility.Visible;
                    AssembliesFromVisibility = Visibility.Visible;
                    ClassicName = string.Empty;
                    // The relative path is appended directly to GetBuildInstalledLocation's
                    // result, so that result must already end with a path separator.
                    XDocument doc = XDocument.Load(_projectWizardBase.GetBuildInstalledLocation() + "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files\\SyncProductsJS.xml");
                    // The root element must be named Controls; with any other root this list is
                    // empty and no control names are added.
                    List<XElement> xElements = doc.Elements("Controls").ToList<XElement>();
                    List<XElement> xElementControl = xElements.Elements("Control").ToList<XElement>();
                    foreach (var des in xElementControl)
                    {
                        JSControlNames.Add(new JSControl() { Name = des.Attribute("name").Value, IsChecked = false });                        
                    }
                }
                // The feature page starts visible; the IsNeedSamples setter collapses it when
                // samples are requested.
                _isFeatureView = Visibility.Visible;
                if (PlatformName == "ASP.NET MVC")
                {
                    // Installed-version detection runs for MVC and JS targets only; for ASPNET all
                    // three flags stay false, but the MVC version list is not built for ASPNET
                    // either.
                    var installMVC = new FindInstalledMVCVersions();
                    _isMVC3Installed = !string.IsNullOrEmpty(installMVC.ASPMVC3InstalledPath()) ? true : false;
                    _isMVC4Installed = !string.IsNullOrEmpty(installMVC.ASPMVC4InstalledPath()) ? true : false;
                    // MVC5 availability rests on either of two installation checks rather than on
                    // an install path like the other two flags.
                    _isMVC5Installed = installMVC.IsVS2013Installed() || installMVC.IsVS2015Installed() ? true : false;

                }
                // A conversion hides the conversion items and the sample creator and retitles the
                // window; the Classic suffix survives only when converting for MVC.
                if (TargetProjectConfigurations.IsConversionProject)
                {
                    ConversionItemsVisibility = Visibility.Collapsed;
                    SampleCreatorVisibility = Visibility.Collapsed;
                    WindowHeaderText = "Project Conversion Wizard";
                    ClassicName = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? ClassicName : string.Empty;
                }
                else
                {
                    ConversionItemsVisibility = Visibility.Visible;
                    SampleCreatorVisibility = Visibility.Visible;
                    WindowHeaderText = "Project Configuration Wizard";
                }
                #region Design Mode
                // In the XAML designer no files are read; six placeholder products are created
                // instead so the designer preview has items to show.
                if (!DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
                {
                    #region Runtime Mode


                    // Picks the folder holding ProjectConfigurations.xml: the MVC folder for MVC
                    // and JS targets, the ASP.NET folder for ASPNET.
                    var xmlPath = PlatformName == "ASP.NET MVC" ? "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files" :
                        "Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files";
                    var xmlDocument = XDocument.Load(this._projectWizardBase.GetBuildInstalledLocation() + xmlPath + "\\ProjectConfigurations.xml");

                    // Each list holds the matching section elements under the
                    // ProjectConfigurations root, and the Descendants calls below gather entries
                    // from every such section, so entries split across repeated sections are all
                    // read.
                    var xmlElements = xmlDocument.Elements(XName.Get("ProjectConfigurations")).ToList();
                    var mvcVersions = xmlElements.Elements(XName.Get("MVCVersions")).ToList();
                    var themes = xmlElements.Elements(XName.Get("Themes")).ToList();
                    var viewEngines = xmlElements.Elements(XName.Get("ViewEngines")).ToList();
                    var languages = xmlElements.Elements(XName.Get("Languages")).ToList();
                    var assembliesPath = xmlElements.Elements(XName.Get("AssembliesLocations")).ToList();

                    // Product source by case: MVC always reads the classic Sample.xml; an ASPNET
                    // conversion reads ASPNETSamples.xml; everything else, including JS and a new
                    // ASPNET project, reads ASPMVCSamples.xml. For example, targetPlatform ASPNET
                    // with IsConversionProject false fails the first two tests and lands on the
                    // third path.
                    var productsXmlPath = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Resources\\Sample.xml" :
                        TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET ? "Utilities\\Extensions\\ASP.NET\\Resources\\Xml Files\\ASPNETSamples.xml" :
                        "Utilities\\Sample Creator\\ASP.NET MVC\\Resources\\ASPMVCSamples.xml";
                    xmlDoc = XDocument.Load(this._projectWizardBase.GetBuildInstalledLocation() + productsXmlPath);
                    // Replaces the empty collection created earlier with the loaded list; the
                    // setter raises ProductDetails so bindings pick up the new instance.
                    ProductDetails = this._projectWizardBase.GetProductListWithFeatures(xmlDoc);
                    // Products marked checked in the XML are unchecked, so the wizard opens with
                    // nothing selected.
                    foreach (var selectedProduct in ProductDetails)
                    {
                        if (selectedProduct.IsChecked.Value)
                        {
                            selectedProduct.IsChecked = false;
                        }
                    }
                    #region ComboFeature
                    // Finds the first product whose name is exactly "Grid" (case-sensitive) and
                    // takes its name, description and feature collections; the else branch just
                    // moves on to the next product.
                    foreach (var product in this.ProductDetails)
                    {
                        if (product.Name.Equals("Grid"))
                        {
                            name = product.Name;
                            description = product.Description;
                            comboBoxfeaturesCol = product.ComboFeatures;
                            featuresCol = product.Feature;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Goes through the property setter, which looks up the product of the same
                    // name in ProductDetails and fills ProductSelectedFeatures. With no Grid
                    // product the name is empty, nothing matches, and the feature list stays
                    // empty.
                    ProductSelectedValue = new Product { Name = name, IsChecked = false, Description = description, ComboFeatures = comboBoxfeaturesCol, Feature = featuresCol };
                    #endregion
                    // Every Theme element needs name, color and product attributes. The product
                    // attribute filters by platform: "desktop" for MVC, "desktopJS" for JS and
                    // "desktopASP" for ASPNET. MVC themes reuse color as the inner color, while
                    // the other two also need an innercolor attribute or the constructor stops
                    // here.
                    foreach (var themeName in themes.Descendants(XName.Get("Theme")))
                    {
                        var themeTitle = themeName.Attribute(XName.Get("name")).Value.ToString();
                        var color = themeName.Attribute(XName.Get("color")).Value.ToString();
                        var product = themeName.Attribute(XName.Get("product")).Value.ToString();
                        if (product == "desktop" && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                        {
                            DesktopThemes.Add(new Theme { Name = themeTitle, Color = color, InnerColor = color });
                        }
                        else if (product == "desktopJS" && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                        {
                            var innercolor = themeName.Attribute(XName.Get("innercolor")).Value.ToString();
                            DesktopThemes.Add(new Theme { Name = themeTitle, Color = color, InnerColor = innercolor });
                        }
                        else if (product == "desktopASP" && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET)
                        {
                            var InnerColor = themeName.Attribute(XName.Get("innercolor")).Value.ToString();
                            DesktopThemes.Add(new Theme { Name = themeTitle, Color = color, InnerColor = InnerColor });
                        }
                    }
                    if (PlatformName == "ASP.NET MVC")
                    {
                        // Each version entry gets two passes: it is added if the matching install
                        // flag is set, then removed if a framework or IDE-path rule rules it out.
                        // For example, "MVC4" with MVC4 installed and targetvspath "14.0" is added
                        // and then removed; "MVC3" survives only with Net40, and "MVC5" is dropped
                        // with Net40.
                        foreach (var mvcVersion in mvcVersions.Descendants(XName.Get("MVCVersion")))
                        {
                            if ((_isMVC3Installed && mvcVersion.Value.Contains("MVC3")) || (_isMVC4Installed && mvcVersion.Value.Contains("MVC4"))||(_isMVC5Installed && mvcVersion.Value.Contains("MVC5")))
                            {
                                MVCVersions.Add(mvcVersion.Value);
                            }
                            if ((mvcVersion.Value.Contains("MVC5") && ProjectConfigurator.targerFrameworkVersion == ProjectFrameworkVersions.Net40)||
                                (mvcVersion.Value.Contains("MVC4") && ProjectConfigurator.targetvspath.Equals("14.0")) ||
                                (mvcVersion.Value.Contains("MVC3") && ProjectConfigurator.targerFrameworkVersion != ProjectFrameworkVersions.Net40))
                            {
                                MVCVersions.Remove(mvcVersion.Value);
                            }

                        }
                        // Picks the first surviving version through the setter. ViewEngineList is
                        // still empty here, so for an MVC target with a non-MVC5 first version the
                        // setter adds "ASPX" ahead of the XML engines. If no version survives, the
                        // indexer throws and the engine, language and assembly lists below stay
                        // empty.
                        TargetMVCVersion = MVCVersions[0];
                    }
                    // Because of the setter call above, "ASPX" may already be first in the list,
                    // and the Contains test then skips the XML's own ASPX entry.
                    foreach (var viewEngine in viewEngines.Descendants(XName.Get("ViewEngine")))
                    {
                        // Skips duplicate engine names that appear in the XML, and ASPX when the
                        // chosen version is MVC5, as the TargetMVCVersion setter does.
                        if (!ViewEngineList.Contains(viewEngine.Value) && !(viewEngine.Value == "ASPX" && TargetMVCVersion == "MVC5"))
                        {
                            ViewEngineList.Add(viewEngine.Value);
                        }
                    }
                    // New JS projects never offer ASPX. The four OLAP products are also kept aside
                    // in _olapProducts as the same object references, so the TargetLanguage setter
                    // can remove them from ProductDetails and later put them back.
                    if (ProjectConfigurator.targetPlatform == TargetPlatform.JS && !TargetProjectConfigurations.IsConversionProject)
                    {
                        ViewEngineList.Remove("ASPX");
                        foreach (Product productDetails in ProductDetails)
                        {
                            if (productDetails.Name == "PivotGrid" || productDetails.Name == "OlapChart" || productDetails.Name == "OlapGauge" || productDetails.Name == "OlapClient")
                            {
                                this._olapProducts.Add(productDetails);
                            }
                        }
                    }
                    // The TargetLanguage setter compares against "Visual Basic", so the XML must
                    // use that exact text for the OLAP removal to trigger.
                    foreach (var language in languages.Descendants(XName.Get("Language")))
                    {
                        SelectedLanguageList.Add(language.Value);
                    }
                    // The default AssembliesLocation text is not checked against these loaded
                    // entries.
                    foreach (var assemblyPath in assembliesPath.Descendants(XName.Get("AssemblyLocation")))
                    {
                        AssembliesAddedLocation.Add(assemblyPath.Value);
                    }
                    #endregion
                }
                else
                {
                    // Design-time placeholders only; no themes, versions or engines are created in
                    // the designer.
                    for (int i = 0; i < 6; i++)
                    {
                        ProductDetails.Add(new Product() { Name = ("UI Item " + i) });
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        #endregion

        /// <summary>
        /// Every command property follows the same pattern: a RelayCommand is built on first access
        /// and cached in its field, so bindings always receive the same instance.
        /// </summary>
        public ICommand CloseMainWindowCommand
        {
            get
            {
                if (this._closeMainWindowCommand == null)
                {
                    this._closeMainWindowCommand = new RelayCommand(this.CloseButtonClicked, this.CloseButtonCommandCanExecute);
                }
                return this._closeMainWindowCommand;
            }
        }

        /// <summary>
        /// Gets the help button command.
        /// </summary>
        /// <value>The help button command.</value>
        public ICommand HelpButttonCommand
        {
            get
            {
                if (this._helpButttonCommand == null)
                {
                    this._helpButttonCommand = new RelayCommand(this.HelpButtonClicked, this.HelpButtonCommandCanExecute);
                }
                return this._helpButttonCommand;
            }
        }

        /// <summary>
        /// Gets the create button command.
        /// </summary>
        /// <value>The create button command.</value>
        public ICommand CreateButttonCommand
        {
            get
            {
                if (this._createButttonCommand == null)
                {
                    // Create's enabled state comes from CreateButtonCommandCanExecute, which
                    // requires a checked product except for JS and ASPNET conversions.
                    this._createButttonCommand = new RelayCommand(this.CreateButtonClicked, this.CreateButtonCommandCanExecute);
                }
                return this._createButttonCommand;
            }
        }

        /// <summary>
        /// Gets the back button command.
        /// </summary>
        /// <value>The back button command.</value>
        public ICommand BackButttonCommand
        {
            get
            {
                if (this._backButtonCommand == null)
                {
                    this._backButtonCommand = new RelayCommand(this.BackButtonClicked, this.BackButtonCommandCanExecute);
                }
                return this._backButtonCommand;
            }
        }

        /// <summary>
        /// Gets the next button command.
        /// </summary>
        /// <value>The next button command.</value>
        public ICommand NextButttonCommand
        {
            get
            {
                if (this._nextButtonCommand == null)
                {
                    this._nextButtonCommand = new RelayCommand(this.NextButtonClicked, this.NextButtonCommandCanExecute);
                }
                return this._nextButtonCommand;
            }
        }


        /// <summary>
        /// Gets the feature checked command.
        /// </summary>
        /// <value>The feature checked command.</value>
        public ICommand FeatureChecked
        {
            get
            {
                if (this._featureChecked == null)
                {
                    // This command and SelectAllChecked receive the binding's command parameter,
                    // and both use CanCheckFeature, which always returns true.
                    this._featureChecked = new RelayCommand(this.IsFeatureChecked, this.CanCheckFeature);
                }
                return this._featureChecked;
            }
        }

        /// <summary>
        /// Gets the select all checked command.
        /// </summary>
        /// <value>The select all checked command.</value>
        public ICommand SelectAllChecked
        {
            get
            {
                if (this._selectAllOptionIsChecked == null)
                {
                    this._selectAllOptionIsChecked = new RelayCommand(this.SelectAllOptionIsChecked, this.CanCheckFeature);
                }
                return this._selectAllOptionIsChecked;
            }
        }
        /// <summary>
        /// Has no change notification; it is set only in the constructor, before any binding reads
        /// it.
        /// </summary>
        public string ClassicName
        {
            get { return _classicName; }
            set { _classicName = value; }
        }
        private Visibility _assembliesFromVisibility;
        /// <summary>
        /// Set to Visible only for new JS projects. The field's default is already Visible, because
        /// Visibility.Visible is the zero value.
        /// </summary>
        public Visibility AssembliesFromVisibility
        {
            get { return this._assembliesFromVisibility; }
            set
            {
                this._assembliesFromVisibility = value;
                this.OnPropertyChanged("AssembliesFromVisibility");
            }
        }
        public bool IsNeedJSOlap
        {
            get { return this._isNeedJSOlap; }
            set
            {
                this._isNeedJSOlap = value;
                this.OnPropertyChanged("IsNeedJSOlap");
            }
        }
        /// <summary>
        /// Gets or sets the selected index
        /// </summary>
        private int _selectedIndex;
        /// <summary>
        /// SelectAllOptionIsChecked saves this index and assigns it back after updating every
        /// product.
        /// </summary>
        public int SelectedIndex
        {
            get { return this._selectedIndex; }
            set
            {
                this._selectedIndex = value;
                this.OnPropertyChanged("SelectedIndex");
            }

        }

        public Visibility SampleCreatorVisibility
        {
            get { return this._sampleCreatorVisibility; }
            set
            {
                this._sampleCreatorVisibility = value;
                this.OnPropertyChanged("SampleCreatorVisibility");
            }
        }

        /// <summary>
        /// The setter raises no notification. Other code compares the value as an exact string, so
        /// it holds only "ASP.NET" or "ASP.NET MVC".
        /// </summary>
        private string _platformName;
        /// <summary>
        /// Gets or sets the framework Platform Name
        /// </summary>
        public string PlatformName
        {
            get { return this._platformName; }
            set
            {
                this._platformName = value;
            }
        }

        /// <summary>
        /// Gets or sets the JS control names
        /// </summary>
        private ObservableCollection<JSControl> _jsControlNames;
        /// <summary>
        /// Filled only for new JS projects; it stays an empty collection in every other case.
        /// </summary>
        public ObservableCollection<JSControl> JSControlNames
        {
            get { return this._jsControlNames; }
            set
            {
                this._jsControlNames = value;
                this.OnPropertyChanged("JSControlNames");
            }

        }
       
        /// <summary>
        /// Gets or sets the Window Header text
        /// </summary>
        public string WindowHeaderText
        {
            // Set only in the constructor and raises no notification, so later changes would not
            // reach the UI.
            get
            {
                return this._windowHeaderText;
            }
            set
            {
                this._windowHeaderText = value;
            }
        }
        /// <summary>
        /// Holds the Visiblity of the selected products feature page
        /// </summary>
        private Visibility _isFeatureView;
        /// <summary>
        /// Gets or sets the Visiblities of the selected products feature page
        /// </summary>
        public Visibility IsFeatureView
        {
            // Driven by the IsNeedSamples setter: Collapsed when samples are requested, otherwise
            // Visible.
            get { return this._isFeatureView; }
            set
            {
                this._isFeatureView = value;
                this.OnPropertyChanged("IsFeatureView");
            }
        }
        /// <summary>
        /// Gets or sets the IsMVC3Installed
        /// </summary>
        private bool _isMVC3Installed;
        /// <summary>
        /// Gets or sets the IsMVC4Installed
        /// </summary>
        private bool _isMVC4Installed;
        private bool _isMVC5Installed;
        /// <summary>
        /// Gets or sets the Select all is checked on CheckBox
        /// </summary> 
        private bool _selectAllIsChecked;
        /// <summary>
        /// Recomputed after every feature toggle by SelectAllButtonIsChecked;
        /// SelectAllOptionIsChecked reads the backing field to push the same value onto every
        /// product.
        /// </summary>
        public bool SelectAllIsChecked
        {
            get { return this._selectAllIsChecked; }
            set
            {
                this._selectAllIsChecked = value;
                this.OnPropertyChanged("SelectAllIsChecked");
            }
        }        
        private ObservableCollection<Product> _productDetails;
        /// <summary>
        /// Gets or sets the Product Details
        /// </summary>
        public ObservableCollection<Product> ProductDetails
        {
            // GetSelectedProducts hands this same instance to
            // TargetProjectConfigurations.ProductFeatureDetails, so later edits here are visible
            // there as well.
            get
            {
                return this._productDetails;
            }
            set
            {
                this._productDetails = value;
                this.OnPropertyChanged("ProductDetails");
            }
        }

        private ObservableCollection<string> _productSelectedFeatures;
        /// <summary>
        /// Rebuilt by the ProductSelectedValue setter from the chosen product's combo features and
        /// checkbox features.
        /// </summary>
        public ObservableCollection<string> ProductSelectedFeatures
        {
            get
            {
                return this._productSelectedFeatures;
            }
            set
            {
                this._productSelectedFeatures = value;
                this.OnPropertyChanged("ProductSelectedFeatures");
            }
        }

        private Product _productSelectedValue;
        /// <summary>
        /// Gets or sets the Product selected Value
        /// </summary>
        public Product ProductSelectedValue
        {
            get { return this._productSelectedValue; }
            set
            {
                // The field is stored before the loop so that the loop compares against the new
                // value. Each product with a matching name (case-sensitive) clears and refills the
                // list, so with duplicate names the last match wins. A null value leaves the list
                // untouched but still raises the notification.
                this._productSelectedValue = value;
                if (this._productSelectedValue != null)
                {
                    foreach (var product in this.ProductDetails)
                    {
                        if (product.Name.Equals(this._productSelectedValue.Name))
                        {
                            this.ProductSelectedFeatures.Clear();
                            // Combo feature texts are added before checkbox feature texts, and
                            // null entries in either collection are skipped.
                            foreach (var comboboxList in from list in product.ComboFeatures where !(list==null) select list.Text)
                            {
                                this.ProductSelectedFeatures.Add(comboboxList);
                            }
                            foreach (var chkList in from list in product.Feature where !(list==null) select list.Text)
                            {
                                this.ProductSelectedFeatures.Add(chkList);
                            }
                        }
                    }
                }
                this.OnPropertyChanged("ProductSelectedValue");
            }
        }
        /// <summary>
        /// Gets or sets the Target conversion items visibility.
        /// </summary>
        private Visibility _conversionItemsVisibility;
        /// <summary>
        /// Gets or sets the conversion items visibility.
        /// </summary>
        public Visibility ConversionItemsVisibility
        {
            get
            {
                return this._conversionItemsVisibility;
            }
            set
            {
                this._conversionItemsVisibility = value;
                this.OnPropertyChanged("NextButtonVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the next button visibility.
        /// </summary>
        private Visibility _nextButtonVisibility;
        /// <summary>
        /// Gets or sets the next button visibility.
        /// </summary>
        public Visibility NextButtonVisibility
        {
            // Next and Create swap visibility: Next shows on tab 0 and Create on tab 1.
            get
            {
                return this._nextButtonVisibility;
            }
            set
            {
                this._nextButtonVisibility = value;
                this.OnPropertyChanged("NextButtonVisibility");
            }
        }
        /// <summary>
        /// Gets or sets the create button visibility.
        /// </summary>
        public Visibility CreateButtonVisibility
        {
            get
            {
                return this._createButtonVisibility;
            }
            set
            {
                this._createButtonVisibility = value;
                this.OnPropertyChanged("CreateButtonVisibility");
            }
        }
        /// <summary>
        /// Gets or sets the back button visibility.
        /// </summary>
        public Visibility BackButtonVisibility
        {
            get
            {
                return this._backButtonVisibility;
            }
            set
            {
                this._backButtonVisibility = value;
                this.OnPropertyChanged("BackButtonVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the compress JS and CSS visibility.
        /// </summary>
        private Visibility _compressItemsVisibility;
        /// <summary>
        /// Gets or sets the compress JS and CSS visibility.
        /// </summary>
        public Visibility CompressItemsVisibility
        {
            // Visible unless the constructor collapses it for JS or ASPNET, because the field's
            // zero default is Visibility.Visible.
            get
            {
                return this._compressItemsVisibility;
            }
            set
            {
                this._compressItemsVisibility = value;
                this.OnPropertyChanged("CompressItemsVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the AssembliesLocation
        /// </summary>
        private ObservableCollection<string> _assembliesaddedLocation;
        /// <summary>
        /// Filled from the AssemblyLocation entries; the choice itself is held in
        /// AssembliesLocation.
        /// </summary>
        public ObservableCollection<string> AssembliesAddedLocation
        {
            get
            {
                return this._assembliesaddedLocation;
            }
            set
            {
                this._assembliesaddedLocation = value;
                this.OnPropertyChanged("AssembliesAddedLocation");
            }
        }
        /// <summary>
        /// Holds the Language List
        /// </summary>
        private ObservableCollection<string> _selectedLanguage;
        /// <summary>
        /// Gets or sets the SelectedLanguageList 
        /// </summary>
        public ObservableCollection<string> SelectedLanguageList
        {
            // Filled from the Language entries; the choice itself is held in TargetLanguage.
            get
            {
                return this._selectedLanguage;
            }
            set
            {
                this._selectedLanguage = value;
                this.OnPropertyChanged("SelectedLanguageList");
            }
        }
        /// <summary>
        /// Holds the List of view engines
        /// </summary>
        private ObservableCollection<string> _viewEngine;
        /// <summary>
        /// Gets or sets the ViewEngineList
        /// </summary>
        public ObservableCollection<string> ViewEngineList
        {
            // Starts with ASPX (when added by the TargetMVCVersion setter) and then the distinct
            // XML engines, and is edited again whenever TargetMVCVersion changes.
            get
            {
                return this._viewEngine;
            }
            set
            {
                this._viewEngine = value;
                this.OnPropertyChanged("ViewEngineList");
            }
        }
        /// <summary>
        /// Gets or sets the Default Tab Select Index
        /// </summary>
        private int _tabSelectedIndex;
        /// <summary>
        /// BackButtonClicked sets 0 and NextButtonClicked sets 1; the bound tab control follows
        /// this index.
        /// </summary>
        public int TabSelectedIndex
        {
            get { return this._tabSelectedIndex; }
            set
            {
                this._tabSelectedIndex = value;
                this.OnPropertyChanged("TabSelectedIndex");
            }
        }
        /// <summary>
        /// Gets or sets the MVCVersion
        /// </summary>
        private ObservableCollection<string> _mvcVersions;
        /// <summary>
        /// Gets or sets the MVCVersions
        /// </summary>
        public ObservableCollection<string> MVCVersions
        {
            // Has no change notification; the collection is only filled in place during
            // construction.
            get
            {
                return this._mvcVersions;
            }
            set
            {
                this._mvcVersions = value;
            }
        }

        /// <summary>
        /// Gets or sets the DesktopThemes
        /// </summary>
        private ObservableCollection<Theme> _desktopThemes;
        /// <summary>
        /// SaveProjectConfigurations indexes this list with TargetThemeSelectedIndex, so an empty
        /// list makes saving throw.
        /// </summary>
        public ObservableCollection<Theme> DesktopThemes
        {
            get
            {
                return this._desktopThemes;
            }
            set
            {
                this._desktopThemes = value;
            }
        }
        /// <summary>
        /// Gets or sets the IsNeedSamples
        /// </summary>
        private bool _isNeedSamples;
        public bool IsNeedSamples
        {
            get
            {
                return this._isNeedSamples;
            }
            // Writes TargetProjectConfigurations.CreateSamples immediately, not only on save, and
            // hides the feature page when samples are requested.
            set
            {
                this._isNeedSamples = value;
                TargetProjectConfigurations.CreateSamples = this._isNeedSamples;
                IsFeatureView = this._isNeedSamples ? Visibility.Collapsed : Visibility.Visible;
                this.OnPropertyChanged("IsNeedSamples");
            }
        }



        /// <summary>
        /// Gets or sets the IsCompressScript value
        /// </summary>
        public bool IsCompressScript
        {
            // Defaults to true; copied to TargetProjectConfigurations by
            // SaveProjectConfigurations.
            get
            {
                return this._isCompressScript;
            }
            set
            {
                this._isCompressScript = value;
                this.OnPropertyChanged("IsCompressScript");
            }
        }

        /// <summary>
        /// Gets or sets the IsCompressStyleSheet value
        /// </summary>
        public bool IsCompressStyleSheet
        {
            // Defaults to true; copied to TargetProjectConfigurations by
            // SaveProjectConfigurations.
            get
            {
                return this._isCompressStyleSheet;
            }
            set
            {
                this._isCompressStyleSheet = value;
                this.OnPropertyChanged("IsCompressStyleSheet");
            }
        }      
        /// <summary>
        /// Gets or sets the AssembliesLocation
        /// </summary>
        public string AssembliesLocation
        {
            // Starts as "Added From GAC" and is saved to
            // TargetProjectConfigurations.AssembliesFromGac.
            get
            {
                return this._assembliesLocation;
            }
            set
            {
                this._assembliesLocation = value;
                this.OnPropertyChanged("AssembliesLocation");
            }
        }
        /// <summary>
        /// Gets or sets the TargetLanguage
        /// </summary>
        public string TargetLanguage
        {
            get
            {
                return this._targetLanguage;
            }
            // Only new JS projects are affected. "Visual Basic" removes the four OLAP products
            // from ProductDetails; any other language re-adds the stashed ones, unchecked.
            set
            {
                this._targetLanguage = value;
                if (!TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                {
                    if (this._targetLanguage == "Visual Basic")
                    {
                        // Walks by index and steps back after each removal so adjacent matches are
                        // not skipped. With [A, PivotGrid, OlapChart, B], i=1 removes PivotGrid, i
                        // drops to 0 and then returns to 1, where OlapChart now sits and is
                        // removed too.
                        for (int i = 0; i < ProductDetails.Count; i++)
                        {
                            if (ProductDetails[i].Name == "PivotGrid" || ProductDetails[i].Name == "OlapChart" || ProductDetails[i].Name == "OlapGauge" || ProductDetails[i].Name == "OlapClient")
                            {
                                ProductDetails.RemoveAt(i);
                                i--;
                            }
                        }
                    }
                    else              
                    {
                        // Restored products are appended at the end rather than at their original
                        // positions. Contains compares references, which prevents duplicates, and
                        // every stashed product is unchecked even when it was already present.
                        foreach (Product productDetails in this._olapProducts)
                        {
                            productDetails.IsChecked = false;
                            if (!ProductDetails.Contains(productDetails))
                            {
                                ProductDetails.Add(productDetails);
                            }
                        }
                    }
                }
                this.OnPropertyChanged("TargetLanguage");
            }
        }
        /// <summary>
        /// Gets or sets the TargetThemeSelectedIndex
        /// </summary>
        private int _targetThemeSelectedIndex;
        /// <summary>
        /// Defaults to 0 and is used as an index into DesktopThemes when saving.
        /// </summary>
        public int TargetThemeSelectedIndex
        {
            get
            {
                return this._targetThemeSelectedIndex;
            }
            set
            {
                this._targetThemeSelectedIndex = value;
                this.OnPropertyChanged("TargetThemeSelectedIndex");
            }
        }
        /// <summary>
        /// Gets or sets the TargetViewEngine
        /// </summary>
        public string TargetViewEngine
        {
            // Defaults to "Razor"; the setter does not check that the value is in ViewEngineList.
            get
            {
                return this._targetViewEngine;
            }
            set
            {
                this._targetViewEngine = value;
                this.OnPropertyChanged("TargetViewEngine");
            }
        }
        /// <summary>
        /// Gets or sets the TargetMVCVersion
        /// </summary>
        public string TargetMVCVersion
        {
            get
            {
                return this._taregtMVCVersion;
            }
            // MVC5 removes ASPX from the engine list. Any other version appends ASPX again, but
            // only for an MVC target, so a JS list never gets ASPX back after the constructor
            // removes it.
            set
            {
                this._taregtMVCVersion = value;
                if (this._taregtMVCVersion == "MVC5")
                {
                    if (this.ViewEngineList.Contains("ASPX"))
                    {
                        this.ViewEngineList.Remove("ASPX");
                    }
                }
                else
                {

                    if (!this.ViewEngineList.Contains("ASPX") && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                    {
                        this.ViewEngineList.Add("ASPX");

                    }
                }
                this.OnPropertyChanged("TargetMVCVersion");
            }
        }

        #region PropertyChanged implementation

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // Raises the event only when there are subscribers. Callers pass property names as
            // strings, and a binding updates only when the string matches its property's name.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Backing fields for the lazily created commands returned by the command properties above.
        /// </summary>
        private RelayCommand _nextButtonCommand;
        private RelayCommand _backButtonCommand;
        private RelayCommand _createButttonCommand;
        private RelayCommand _helpButttonCommand;
        private RelayCommand _closeMainWindowCommand;
        private ICommand _featureChecked;
        private ICommand _selectAllOptionIsChecked;

        #endregion


        #region Can Execute Methods

        private bool HelpButtonCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Returns true when at least one product is checked or indeterminate (IsChecked true or
        /// null). JS and ASPNET conversions are always enabled, and a null ProductDetails also
        /// yields true. For example, all products false on a new MVC project gives false.
        /// </summary>
        private bool CreateButtonCommandCanExecute()
        {
            bool isChecked = true;

            if (this.ProductDetails != null)
            {

                // A LINQ query is never null, so the null test never fires. Count re-runs the
                // query each time CanExecute is queried.
                var selectedProduct = from pdt in this.ProductDetails where pdt.IsChecked == true || pdt.IsChecked == null select pdt;

                if (selectedProduct == null || (selectedProduct.Count<Product>() <= 0))
                {
                    isChecked = false;
                }
                if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform != TargetPlatform.MVC)
                {
                    isChecked = true;
                }

            }
            return isChecked;
        }

        private bool NextButtonCommandCanExecute()
        {
            return true;
        }

        private bool BackButtonCommandCanExecute()
        {
            return true;
        }

        private bool CloseButtonCommandCanExecute()
        {
            return true;
        }
        private bool CanCheckFeature()
        {
            return true;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Closes the main window.
        /// </summary>
        private void CloseMainWindow()
        {
            // Closes only the first application window whose Name matches the literal; if none
            // matches, nothing happens. Any exception is reported in a message box.
            try
            {
                WindowCollection wndCollection = System.Windows.Application.Current.Windows;
                foreach (Window window in wndCollection)
                {
                    if (window.Name == "SyncfusionMVCWeb")
                    {
                        window.Close();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void CloseButtonClicked()
        {
            try
            {
                this.CloseMainWindow();
               
            }
            catch (Exception ex)
            {
                 MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Opens the Help file for Project Wizard
        /// </summary>
        private void HelpButtonClicked()
        {
            // Chooses between two help addresses by platform. Process.Start on an address opens
            // the system's default handler, and if that throws, the address is passed to the
            // browser executable directly.
            string url = ProjectConfigurator.targetPlatform == TargetPlatform.MVC ?
                "http://help.syncfusion.com/asp.net mvc" : "http://help.syncfusion.com/aspnetmvc";

            try
            {
               
                Process.Start(url);
                
            }
            catch (Exception)
            {
                Process.Start("iexplore.exe", url);              
            }
        }
        /// <summary>
        /// Create project in the particular MVCVersion based on the selection the project will be created
        /// </summary>
        private void CreateButtonClicked()
        {
            // Branches on the conversion flag and the platform. A new ASPNET project matches no
            // branch, so the click does nothing and the window stays open.
            try
            {
                // A new MVC project only records products and relies on the settings saved when
                // Next was pressed. A new JS project saves again here, which captures changes made
                // after Next.
                if (!TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                {
                    this.GetSelectedProducts();
                    this.CloseMainWindow();
                }
                else if (!TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                {
                    this.GetSelectedProducts();
                    this.SaveProjectConfigurations();
                    this.CloseMainWindow();
                }
                else if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.MVC)
                {
                    // Product names with IsChecked true or null are sent for conversion. Theme,
                    // compression and language come from TargetProjectConfigurations and the
                    // project's Kind, not from this view model's properties.
                    var selectedProduct = from product in ProductDetails where product.IsChecked == true || product.IsChecked == null select product.Name;

                    CommonObjects commonObjects = new CommonObjects();
                    commonObjects.DesktopTheme = TargetProjectConfigurations.SelectedTheme;
                    commonObjects.IsCompressScript = TargetProjectConfigurations.IsCompressScript;
                    commonObjects.IsCompressStyle = TargetProjectConfigurations.IsCompressStyleSheet;
                    commonObjects.SelectedLanguage = TargetProjectConfigurations.Project.Kind;
                    commonObjects.IsDesktop = true;

                    var wizard = new WizardImplementation(TargetProjectConfigurations.Project, ProjectConfigurator.targetPlatform);
                    wizard.ConvertToSyncfusionMVC(selectedProduct.ToList(), commonObjects, ProjectConfigurator.targetPlatform);                    
                    // Clears the static conversion state so a later wizard run starts fresh. If
                    // the conversion throws, this reset is skipped and the message box is shown
                    // with the window still open.
                    TargetProjectConfigurations.Project = null;
                    TargetProjectConfigurations.SelectedTheme = string.Empty;
                    TargetProjectConfigurations.IsCompressScript = false;
                    TargetProjectConfigurations.IsCompressStyleSheet = false;
                    TargetProjectConfigurations.IsConversionProject = false;
                    this.CloseMainWindow();
                }
                else if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.JS)
                {
                    
                    // When any OLAP product is selected, "Common-OLAP" is appended once. For
                    // example, [Grid, OlapChart] becomes [Grid, OlapChart, Common-OLAP].
                    var selectedProduct = from product in ProductDetails where product.IsChecked == true || product.IsChecked == null select product.Name;
                    var conversionProduct = selectedProduct.ToList();
                    if(conversionProduct.Contains("PivotGrid") ||conversionProduct.Contains("OlapChart") || conversionProduct.Contains("OlapClient") || conversionProduct.Contains("OlapGauge"))
                    {
                        conversionProduct.Add("Common-OLAP");
                    }
                    CommonObjects commonObjects = new CommonObjects();
                    commonObjects.DesktopTheme = TargetProjectConfigurations.SelectedTheme;
                    commonObjects.IsCompressScript = TargetProjectConfigurations.IsCompressScript;
                    commonObjects.IsCompressStyle = TargetProjectConfigurations.IsCompressStyleSheet;
                    commonObjects.SelectedLanguage = TargetProjectConfigurations.Project.Kind;
                    commonObjects.IsDesktop = true;

                    var wizard = new WizardImplementation(TargetProjectConfigurations.Project, ProjectConfigurator.targetPlatform);
                    wizard.ConvertToSyncfusionMVC(conversionProduct, commonObjects, ProjectConfigurator.targetPlatform);
                    TargetProjectConfigurations.Project = null;
                    TargetProjectConfigurations.SelectedTheme = string.Empty;
                    TargetProjectConfigurations.IsCompressScript = false;
                    TargetProjectConfigurations.IsCompressStyleSheet = false;
                    TargetProjectConfigurations.IsConversionProject = false;
                    this.CloseMainWindow();
                }
                else if (TargetProjectConfigurations.IsConversionProject && ProjectConfigurator.targetPlatform == TargetPlatform.ASPNET)
                {
                    // Same flow as the JS conversion, including the single "Common-OLAP" entry,
                    // for ASPNET targets.
                    var checkedProducts = from product in ProductDetails where product.IsChecked == true || product.IsChecked == null select product.Name;
                    var aspConversionProducts = checkedProducts.ToList();
                    if (aspConversionProducts.Contains("PivotGrid") || aspConversionProducts.Contains("OlapChart") || aspConversionProducts.Contains("OlapClient") || aspConversionProducts.Contains("OlapGauge"))
                    {
                        aspConversionProducts.Add("Common-OLAP");
                    }
                    CommonObjects aspCommonObjects = new CommonObjects();
                    aspCommonObjects.DesktopTheme = TargetProjectConfigurations.SelectedTheme;
                    aspCommonObjects.IsCompressScript = TargetProjectConfigurations.IsCompressScript;
                    aspCommonObjects.IsCompressStyle = TargetProjectConfigurations.IsCompressStyleSheet;
                    aspCommonObjects.SelectedLanguage = TargetProjectConfigurations.Project.Kind;
                    aspCommonObjects.IsDesktop = true;

                    var aspWizard = new WizardImplementation(TargetProjectConfigurations.Project, ProjectConfigurator.targetPlatform);
                    aspWizard.ConvertToSyncfusionMVC(aspConversionProducts, aspCommonObjects, ProjectConfigurator.targetPlatform);
                    TargetProjectConfigurations.Project = null;
                    TargetProjectConfigurations.SelectedTheme = string.Empty;
                    TargetProjectConfigurations.IsCompressScript = false;
                    TargetProjectConfigurations.IsCompressStyleSheet = false;
                    TargetProjectConfigurations.IsConversionProject = false;
                    this.CloseMainWindow();
                }

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// In the back button tab item has been changed to default mode.
        /// </summary>
        private void BackButtonClicked()
        {
            try
            {
                // Returns to tab 0 and restores the button layout of the first page.
                this.TabSelectedIndex = 0;
                this.NextButtonVisibility = Visibility.Visible;
                this.CreateButtonVisibility = Visibility.Collapsed;
                this.BackButtonVisibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary> 
        /// Moves to the features tab item and saves the project configurations.
        /// </summary>
        private void NextButtonClicked()
        {
            try
            {
                // The tab switches before saving, so if saving throws (for example with no themes
                // loaded), tab 1 is shown while the buttons keep their first-page layout.
                this.TabSelectedIndex = 1;
                this.SaveProjectConfigurations();
                this.NextButtonVisibility = Visibility.Collapsed;
                this.CreateButtonVisibility = Visibility.Visible;
                this.BackButtonVisibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the project configurations.
        /// </summary>
        private void SaveProjectConfigurations()
        {
            
            // Copies the current choices into the static configuration read by the
            // project-creation code. The theme is resolved by index, so an empty DesktopThemes
            // throws ArgumentOutOfRangeException here.
            TargetProjectConfigurations.SelectedMVCVersion = this.TargetMVCVersion;
            TargetProjectConfigurations.SelectedViewEngine = this.TargetViewEngine;
            TargetProjectConfigurations.SelectedTheme = this.DesktopThemes[this._targetThemeSelectedIndex].Name;
            TargetProjectConfigurations.SelectedLanguage = this.TargetLanguage;
            TargetProjectConfigurations.AssembliesFromGac = this.AssembliesLocation;
            TargetProjectConfigurations.IsCompressStyleSheet = this.IsCompressStyleSheet;
            TargetProjectConfigurations.IsCompressScript = this.IsCompressScript;
            TargetProjectConfigurations.CreateSamples = this.IsNeedSamples;
            TargetProjectConfigurations.IsNeedJSOlap = this.IsNeedJSOlap; 
        }

        /// <summary>
        /// Gets the Product selected Details
        /// </summary>
        private void GetSelectedProducts()
        {
            // The new collection is discarded at once; the configuration ends up sharing this view
            // model's ProductDetails instance.
            TargetProjectConfigurations.ProductFeatureDetails = new ObservableCollection<Product>();
            TargetProjectConfigurations.ProductFeatureDetails = this.ProductDetails;
            TargetProjectConfigurations.SelectedProductList = string.Empty;
            foreach (Product singlProductDetails in this.ProductDetails)
            {
                // Appends each product whose IsChecked is true or null, followed by "_". For
                // example, Grid true, Chart false and Tree null give "Grid_Tree_", so a non-empty
                // list always ends with an underscore.
                TargetProjectConfigurations.SelectedProductList += (singlProductDetails.IsChecked.HasValue && !singlProductDetails.IsChecked.Value) ? string.Empty : singlProductDetails.Name + "_";
            }
        }

        /// <summary>
        /// Determines whether [is feature checked] [the specified parameter].
        /// </summary>
        /// <param name="parameter">The parameter.</param>       
        private void IsFeatureChecked(object parameter)
        {
            // The feature name comes from a CheckBox's Content or a ComboBox's Text. Any other
            // parameter, or null, passes an empty name to ProjectWizardBase.IsFeatureChecked, and
            // Select All is recomputed afterwards either way.
            string featureName = string.Empty;
            if (parameter != null)
            {
                if (parameter is CheckBox)
                {
                    CheckBox product = (CheckBox)parameter;
                    featureName = product.Content.ToString();
                }

                if (parameter is ComboBox)
                {
                    ComboBox product = (ComboBox)parameter;
                    featureName = product != null ? product.Text : string.Empty;
                }
            }
            this._projectWizardBase.IsFeatureChecked(featureName, this.ProductDetails);
            this.SelectAllIsChecked = SelectAllButtonIsChecked();

        }

        /// <summary>
        /// Selects all button is checked.
        /// </summary>
        /// <returns></returns>
        private bool SelectAllButtonIsChecked()
        {
            // Returns false only when some product is explicitly unchecked: null counts as
            // checked, and an empty list yields true.
            bool selectAllIsChecked = true;
            foreach (var productDetail in this.ProductDetails)
            {
                if (productDetail.IsChecked.Equals(false))
                {
                    selectAllIsChecked = false;
                    break;
                }
            }
            return selectAllIsChecked;
        }
        /// <summary>
        /// Selects all option is checked.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void SelectAllOptionIsChecked(object parameter)
        {
            // Ignores the parameter and applies the two-way-bound Select All value to every
            // product. SelectedIndex is saved and assigned back afterwards, raising a notification
            // so the bound selection returns to its earlier value.
            int index = this.SelectedIndex;
            foreach (var productDetail in this.ProductDetails)
            {
                productDetail.IsChecked =this._selectAllIsChecked;
            }
            this.SelectedIndex = index;
        }
        #endregion
    }
}
