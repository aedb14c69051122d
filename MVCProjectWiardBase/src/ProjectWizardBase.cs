using EnvDTE;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell;
using NuGet.VisualStudio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using EnvDTE80;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.Win32;




namespace MVCProjectWiardBase
{
    /// <summary>
    /// Holds per-instance state (the product list, the file and folder lists, the version strings),
    /// so one instance is meant to serve one wizard run; a second run on the same instance sees
    /// what the first one added.
    /// </summary>
    public class ProjectWizardBase
    {

        #region Variables


        /// <summary>
        /// Created empty by the constructor and appended to by GetProductListWithFeatures; the UI
        /// binds to it through ProductListFeatures.
        /// </summary>
        ObservableCollection<Product> _productListFeatures;
        /// <summary>
        /// Filled by every FullDirList call, recursive ones included, and not cleared in this
        /// class, so a second FullDirList call returns entries from the first as well; AllFiles
        /// exposes this same list instance.
        /// </summary>
        private List<FileInfo> _files = new List<FileInfo>();
        /// <summary>
        /// FullDirList appends each subdirectory it visits here before deciding whether to move it,
        /// so the recorded entry is the directory as found.
        /// </summary>
        private List<DirectoryInfo> _folders = new List<DirectoryInfo>();
        /// <summary>
        /// Receives "file - method - stack trace" lines from the catch blocks, mostly when the
        /// caller is the sample creator rather than the interactive wizard.
        /// </summary>
        ErrorLog _errorLog = new ErrorLog();
        /// <summary>
        /// Set only by GetAssemblyVersion, together with mvcVersion; both stay empty strings until
        /// that method runs.
        /// </summary>
        public string baseVersion = string.Empty;
        /// <summary>
        /// Holds the three-digit form chosen by GetAssemblyVersion, not names such as "MVC5"; the
        /// NuGet methods take a parameter with the same name that shadows this field inside them.
        /// </summary>
        public string mvcVersion = string.Empty;        
        public string mvcDefaultVersion = "300";//Default for MVC_4 based sample files
        public string baseDefaultVersion = "400";//Default for Base dlls based sample files
        public string baseClassicVersion = "450"; //Default for Base dlls based sample files       
        ServiceProvider _nugetService;
        #endregion

        #region Public Members

        //Projects and Features Collections to bind in XAML
        public ObservableCollection<Product> ProductListFeatures
        {
            get { return _productListFeatures; }
            set
            {
                // Assigning a new collection here redirects later GetProductListWithFeatures calls
                // to it; the old collection keeps whatever it held.
                _productListFeatures = value;
            }
        }

        //Properties to bind appropriate project and solution files
        public List<FileInfo> AllFiles
        {
            // Returns the live list rather than a copy, so callers that add or remove entries
            // change what FullDirList later returns.
            get { return _files; }
            set { _files = value; }
        }

        #endregion

        public ProjectWizardBase()
        {
            // Starting with an empty collection lets GetProductListWithFeatures call Add without a
            // null check.
            ProductListFeatures = new ObservableCollection<Product>();
        }


        /// <summary>
        /// Builds a fresh list on each call with IDs 1, 2 and 3 for MVC3, MVC4 and MVC5. Elsewhere
        /// an MVCVersionID of 1 selects the Global.asax route file, and ModifyIndexPage finds
        /// MVC4's ID in a list like this one instead of assuming 2.
        /// </summary>
        public ObservableCollection<MVCVersion> GetMVCVersion()
        {
            return new ObservableCollection<MVCVersion>{
                              new MVCVersion{VersionID=1,VersionDesc="MVC3"},
                              new MVCVersion{VersionID=2,VersionDesc="MVC4"},
                              new MVCVersion{VersionID=3,VersionDesc="MVC5"}
            };
        }

        /// <summary>
        /// ID 1 is C#; every method in this class tests MVCLanguageID == 1 for the C# path or
        /// extension and treats any other value as VB.
        /// </summary>
        public ObservableCollection<MVCLanguage> GetMVCLanguage()
        {
            return new ObservableCollection<MVCLanguage>{
                              new MVCLanguage{LanguageID=1,LanguageDesc="C#"},
                              new MVCLanguage{LanguageID=2,LanguageDesc="VB"}
            };
        }


        /// <summary>
        /// Walks every Product element anywhere in the document and turns its semicolon-separated
        /// "feature" attribute into checkbox Feature entries or, for names in a per-edition list,
        /// combo entries built by ComboProducts. It appends to the shared ProductListFeatures and
        /// returns that same collection, so calling it twice on one instance lists each product
        /// twice.
        /// </summary>
        public ObservableCollection<Product> GetProductListWithFeatures(XDocument doc)
        {
            foreach (XElement element in doc.Descendants(XName.Get("Product")))
            {
                // A missing name or source attribute becomes an empty string here, so the Product
                // always gets non-null Name and Source values.
                Product _product = new Product { Name = element.Attribute(XName.Get("name")) != null ? element.Attribute(XName.Get("name")).Value.ToString() : string.Empty, Source = (element.Attribute(XName.Get("source")) != null) ? element.Attribute(XName.Get("source")).Value.ToString() : string.Empty };

                // A product named exactly "Common" is left out of the list; any other name
                // continues.
                if (element.Attribute(XName.Get("name")) == null || !element.Attribute(XName.Get("name")).Value.ToString().Equals("Common"))
                {
                    // Products whose name contains a hyphen are dropped completely: nothing
                    // further is built for them and they are not added to the list.
                    if (!element.Attribute(XName.Get("name")).Value.ToString().Contains("-"))
                    {
                        // The "User Interface" edition has the longest list of names that become
                        // combo boxes; "Reporting" and every other edition (including a missing
                        // edition attribute) use their own shorter lists below.
                        if (element.Attribute(XName.Get("edition")) != null && element.Attribute(XName.Get("edition")).Value.ToString().Equals("User Interface"))
                        {
                            if (element.Attribute(XName.Get("feature")) != null)
                            {
                                // Example: feature="Paging;Chart Types;Sorting" yields the pieces
                                // "Paging", "Chart Types" and "Sorting"; "Chart Types" is in this
                                // edition's combo list, so it becomes a ComboFeatures entry and
                                // the other two become checkboxes.
                                var Features = element.Attribute(XName.Get("feature")).Value.ToString();
                                _product.Feature = new ObservableCollection<Feature>();
                                foreach (var FeatureString in Features.Split(';'))
                                {
                                    // Names matched here become one drop-down each through
                                    // ComboProducts, which reads the choices from this product's
                                    // Category/Types elements; the comparison is exact and
                                    // case-sensitive.
                                    if (FeatureString == "Localization" || FeatureString == "Chart Types" || FeatureString == "Gauge Types" || FeatureString == "Editing Type" || FeatureString == "Selection" || FeatureString == "Display" || FeatureString == "Date Format" || FeatureString == "Rotator samples" || FeatureString == "Tab Type" || FeatureString == "Direction" || FeatureString == "Barcode Samples" || FeatureString == "Precision" || FeatureString == "Orientation" || FeatureString == "Diagram Samples" || FeatureString == "DocIO Features" || FeatureString == "Pdf Features" || FeatureString == "XlsIO Features" || FeatureString == "Maps Samples" || FeatureString == "TreeMap Samples" || FeatureString == "DigitalGauge Samples" || FeatureString == "RangeNavigator Samples" || FeatureString == "Dialog Samples" || FeatureString == "OlapGrid Samples" || FeatureString == "GridLayout" || FeatureString == "Display Options" || FeatureString == "PivotGrid Samples")
                                    {
                                        ComboProducts(element, FeatureString, _product);
                                    }
                                    else
                                    {
                                        Feature fe = new Feature();
                                        fe.Text = FeatureString;//Accessing the feature in xml and setting to Property
                                        fe.Product = _product;
                                        if (element.Attribute(XName.Get("controls")) != null)
                                        {
                                            string ControlString = element.Attribute(XName.Get("controls")).Value;
                                            // The controls attribute lists control-to-feature
                                            // pairs separated by semicolons; each piece that
                                            // contains the feature name as a substring adds one
                                            // control to this feature.
                                            foreach (var controlstring in ControlString.Split(';'))
                                            {
                                                if (controlstring.Contains(FeatureString))
                                                {
                                                    // Example: for feature "Paging", the piece
                                                    // "Grid[Paging]" loses "Paging" to give "Grid[]",
                                                    // and removing "[]" leaves "Grid" as the control
                                                    // name.
                                                    var evaluateString = controlstring.Replace(FeatureString, "");
                                                    fe.Controls.Add(evaluateString.Replace("[]", ""));
                                                }
                                            }
                                        }
                                        _product.Feature.Add(fe);

                                    }
                                    // In this branch the description is read inside the feature
                                    // loop, so it is set only when the product has a feature
                                    // attribute; each pass writes the same value again.
                                    if (element.Attribute(XName.Get("description")) != null)
                                    {
                                        _product.Description = element.Attribute(XName.Get("description")).Value.ToString();
                                    }


                                }

                            }


                            // The product is added even when it had no feature attribute, in which
                            // case it has no Feature collection built here.
                            ProductListFeatures.Add(_product);
                        }
                        else if ((element.Attribute(XName.Get("edition"))) != null && element.Attribute(XName.Get("edition")).Value.ToString().Equals("Reporting"))
                        {
                            // Reporting products take the same path as the branch above; the
                            // differences are the combo list and that the description is read
                            // whether or not features exist.
                            if (element.Attribute(XName.Get("feature")) != null)
                            {
                                var Features = element.Attribute(XName.Get("feature")).Value.ToString();
                                _product.Feature = new ObservableCollection<Feature>();
                                foreach (var FeatureString in Features.Split(';'))
                                {
                                    // Only these four names become combo boxes for Reporting
                                    // products; any other piece becomes a checkbox with IsChecked
                                    // false.
                                    if (FeatureString == "Drawing Text" || FeatureString == "XlsIO Features" || FeatureString == "Tablix" || FeatureString == "DocIO Features")
                                    {
                                        ComboProducts(element, FeatureString, _product);
                                    }
                                    else
                                    {
                                        Feature fe = new Feature();
                                        fe.Text = FeatureString;//Accessing the feature in xml and setting to Property
                                        // Explicitly starts unchecked, so
                                        // GetSelectedProductsAndFeatures ignores it until the user
                                        // ticks it.
                                        fe.IsChecked = false;
                                        fe.Product = _product;
                                        if (element.Attribute(XName.Get("controls")) != null)
                                        {
                                            string ControlString = element.Attribute(XName.Get("controls")).Value.ToString();
                                            foreach (var controlstring in ControlString.Split(';'))
                                            {
                                                if (controlstring.Contains(FeatureString))
                                                {
                                                    var evaluateString = controlstring.Replace(FeatureString, "");
                                                    fe.Controls.Add(evaluateString.Replace("[]", ""));
                                                }
                                            }
                                        }
                                        _product.Feature.Add(fe);

                                    }

                                }

                            }
                            // Read after the feature block, so the description is set even for a
                            // product with no feature attribute.
                            if (element.Attribute(XName.Get("description")) != null)
                            {
                                _product.Description = element.Attribute(XName.Get("description")).Value.ToString();
                            }

                            ProductListFeatures.Add(_product);
                        }
                        else
                        {
                            // Covers every edition other than the two above, including products
                            // with no edition attribute at all.
                            if (element.Attribute(XName.Get("feature")) != null)
                            {
                                var Features = element.Attribute(XName.Get("feature")).Value.ToString();
                                _product.Feature = new ObservableCollection<Feature>();
                                foreach (var FeatureString in Features.Split(';'))
                                {
                                    // The combo names for the remaining editions; everything else
                                    // from the feature attribute becomes an unchecked checkbox.
                                    if (FeatureString == "Chart Types" || FeatureString == "Drill Types" || FeatureString == "Action Mode" || FeatureString == "Gauge Types")
                                    {
                                        ComboProducts(element, FeatureString, _product);
                                    }
                                    else
                                    {
                                        Feature fe = new Feature();
                                        fe.Text = FeatureString;//Accessing the feature in xml and setting to Property
                                        fe.IsChecked = false;
                                        fe.Product = _product;
                                        if (element.Attribute(XName.Get("controls")) != null)
                                        {
                                            string ControlString = element.Attribute(XName.Get("controls")).Value.ToString();
                                            foreach (var controlstring in ControlString.Split(';'))
                                            {
                                                if (controlstring.Contains(FeatureString))
                                                {
                                                    String evaluateString = controlstring.Replace(FeatureString, "");
                                                    fe.Controls.Add(evaluateString.Replace("[]", ""));
                                                }
                                            }
                                        }
                                        _product.Feature.Add(fe);

                                    }

                                }
                            }
                            if (element.Attribute(XName.Get("description")) != null)
                            {
                                _product.Description = element.Attribute(XName.Get("description")).Value.ToString();
                            }

                            ProductListFeatures.Add(_product);
                        }
                    }
                }
            }


            // This is the same collection instance as ProductListFeatures, not a new list.
            return ProductListFeatures;
        }

        //Get selected Features and products as Dictionary
        public Dictionary<string, List<string>> GetSelectedProductsAndFeatures(IEnumerable<Product> deskopProduct)
        {
            // Maps each product name to the names its selected features give after
            // ReplaceDetails.FeatureList, checkboxes first, then combo boxes in collection order.
            // A product with nothing selected still gets an entry with an empty list, and two
            // products with the same Name make Dictionary.Add throw.
            Dictionary<string, List<string>> SelectedPorjectAndFeatures = new Dictionary<string, List<string>>();
            foreach (Product _product in deskopProduct)
            {
                ReplaceDetails replacedetails = new ReplaceDetails();

                List<string> FeatureList = new List<string>();
                // IsChecked is nullable; only true counts, so unchecked and indeterminate (null)
                // features are left out.
                var SelectedFeature = _product.Feature.Where(fe => fe.IsChecked == true && fe.IsChecked != null);
                // A combo counts as chosen unless its selected item is the literal "Select"; since
                // ComboProducts preselects the first type, a combo counts from the start unless
                // that first type is "Select".
                var SelectedComboFeature = _product.ComboFeatures.Where(fe => fe.SelectedItem != "Select");
                foreach (Feature features in SelectedFeature)
                {
                    string FeatureNameForFilter = replacedetails.FeatureList(_product.Name, features.Text);
                    FeatureList.Add(FeatureNameForFilter);

                }
                foreach (ComboFeatures combofeatures in SelectedComboFeature)
                {
                    string FeatureNameForFilter = replacedetails.FeatureList(_product.Name, combofeatures.Text);
                    FeatureList.Add(FeatureNameForFilter);
                }
                // Dictionary.Add throws ArgumentException if the same product name appears twice
                // in the input.
                SelectedPorjectAndFeatures.Add(_product.Name, FeatureList);

            }

            return SelectedPorjectAndFeatures;

        }



        //To keep the FrozenRow and Row Grouping options from being checked together.


        public void IsFeatureChecked(string selectedFeatureName, ObservableCollection<Product> UserInterface)
        {

            //flags to enable and disable the checkbox when toggle the checkbox.
            bool FrozenFound = false;
            bool GroupingFound = false;

            // Keeps "Frozen Rows and Columns" and "Grouping" from being checked together, but only
            // inside the product named "Grid". A feature name argument handles a single toggle; an
            // empty name runs a sweep over the current state.
            foreach (Product _product in UserInterface)
            {
                if (_product.Name == "Grid")
                {
                    foreach (Feature features in _product.Feature)//Accessing Features in Selected Product
                    {
                        #region Uncheck conflicting features

                        //Get the Checked featured text and compare with other feature which can't be combined.If the featues is dependent then uncheck the corresponding checkbox
                        // When the user just checked Frozen, Grouping is unchecked.
                        if (features.Text == "Frozen Rows and Columns" && features.IsChecked.Value && features.Text == selectedFeatureName)
                        {
                            // Reached only when Frozen is the feature just toggled and it is now
                            // checked; any checked Grouping in the same product is cleared.
                            foreach (Feature relatedfeatures in _product.Feature)
                            {
                                if (relatedfeatures.Text == "Grouping")
                                {
                                    if (relatedfeatures.IsChecked.Value)
                                    {
                                        relatedfeatures.IsChecked = false;
                                    }

                                }
                            }
                            // Moves to the next feature, since the current one is Frozen and
                            // cannot also match the Grouping test below.
                            continue;
                        }
                        // Unlike the Frozen test, this one does not look at the Grouping
                        // checkbox's own state, so toggling Grouping in either direction clears a
                        // checked Frozen.
                        if (features.Text == "Grouping" && features.Text == selectedFeatureName)
                        {
                            foreach (Feature relatedfeatures in _product.Feature)
                            {
                                if (relatedfeatures.Text == "Frozen Rows and Columns")
                                {
                                    if (relatedfeatures.IsChecked.Value)
                                    {
                                        relatedfeatures.IsChecked = false;
                                    }

                                }
                            }
                        }
                        #endregion

                    }

                    #region Uncheck Frozen Rows and Columns when Grouping is checked

                    // An empty name means "no specific toggle": the loop below scans the features
                    // in order and clears Frozen when a checked Grouping was seen earlier.
                    if (selectedFeatureName == string.Empty)
                    {
                        foreach (Feature relatedfeatures in _product.Feature)
                        {
                            if (relatedfeatures.Text == "Grouping") //if grouping is checked
                            {
                                if (relatedfeatures.IsChecked.Value)
                                {
                                    GroupingFound = true;
                                }

                            }
                            if (relatedfeatures.Text == "Frozen Rows and Columns") //If Frozen Rows and Columns is checked 
                            {
                                if (relatedfeatures.IsChecked.Value)
                                {
                                    FrozenFound = true;
                                }
                            }
                            // Example: features listed as Grouping (checked) then Frozen (checked)
                            // — Grouping sets GroupingFound, then on reaching Frozen both flags
                            // are set and Frozen is cleared.
                            if (GroupingFound == true)//Uncheck Frozen Rows and Columns if grouping is checked 
                            {
                                if (FrozenFound == true && relatedfeatures.Text == "Frozen Rows and Columns")
                                {
                                    relatedfeatures.IsChecked = false;
                                    FrozenFound = false;
                                }

                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Returns true unconditionally; it reads no feature or product state.
        /// </summary>
        public bool CanCheckFeature()
        {
            return true;
        }



        /// <summary>
        ///  Get all selected features of all products in a dictionary as a list
        /// </summary>
        /// <param name="ProductFeatures"></param>
        public List<string> GetSelectedFeatures(Dictionary<string, List<string>> ProductFeatures)
        {
            // Concatenates every list in the dictionary's enumeration order; a feature name that
            // appears under two products appears twice in the result.
            List<string> SelectedFeature = new List<string>();
            foreach (KeyValuePair<string, List<string>> entry in ProductFeatures)
            {
                foreach (string value in entry.Value)
                {
                    SelectedFeature.Add(value);
                }
            }
            return SelectedFeature;
        }
        /// <summary>
        ///  Recursive function to check and add XElement in Destination Element if not exist in source.
        /// </summary>
        public void Addhandlers(XElement destElement, XElement srcElement, string attr)
        {
            // Merges the direct children of srcElement into destElement, comparing each child
            // first by the attribute named attr and then by its "name" attribute; children of
            // those children are not compared. With a null srcElement nothing happens.
            Action<XElement> AddHandler = null;
            if (srcElement != null)
            {
                // The child list is materialized first so that adding nodes to destElement cannot
                // disturb the iteration over the source.
                var elements = srcElement.Elements().ToList();
                if (AddHandler == null)
                    AddHandler = (XElement current) =>
                       {
                           if (destElement != null && destElement.Elements() != null)
                           {

                               Boolean isExist = false;

                               // Any destination child with the same value for attr marks the
                               // source child as already present, e.g. with attr "path" two
                               // handlers with path "*.axd" match even if their names differ.
                               destElement.Elements().ToList().ForEach((p) =>
                               {
                                   if (p != null && p.Attribute(attr) != null && current != null && current.Attribute(attr) != null && p.Attribute(attr).Value == current.Attribute(attr).Value)
                                   {
                                       isExist = true;
                                   }
                               });

                               if (!isExist)
                               {
                                   foreach (var configAdd in destElement.Elements().ToList())
                                   {

                                       // A same-named destination child also counts as a
                                       // duplicate, unless the source child's first attribute
                                       // value is "GET,HEAD" or "*"; such children are added even
                                       // when the name already exists.
                                       if (configAdd.Attribute("name") != null && configAdd.Attribute("name").Value.Equals(current.Attribute("name").Value) && !current.FirstAttribute.Value.Equals("GET,HEAD") && !current.FirstAttribute.Value.Equals("*"))
                                       {
                                           isExist = true;
                                       }
                                   }

                                   // New "remove" children go to the front of destElement so they
                                   // come before the entries already there; any other new child is
                                   // appended at the end.
                                   if (!isExist && current.Name.LocalName.Equals("remove"))
                                   {
                                       destElement.AddFirst(current);
                                   }

                                   if (!isExist && !current.Name.LocalName.Equals("remove"))
                                   {
                                       destElement.Add(current);
                                   }
                               }
                           }
                       };
                elements.ForEach(AddHandler);
            }
        }




        /// <summary>
        /// To Get the MVC Version and corresponding MVC DLL Versions.
        /// </summary>
        /// <param name="_mvcVersions"></param>
        public void GetAssemblyVersion(MVCProjectVersions _mvcVersions)
        {
            // Example: MVC5 gives baseVersion "450" and mvcVersion "500"; MVC4 gives "400" and
            // "400"; any other value, MVC3 included, gives "400" and "300".
            baseVersion = _mvcVersions == MVCProjectVersions.MVC5 ? "450" : "400";
            mvcVersion = _mvcVersions == MVCProjectVersions.MVC5 ? "500" : (_mvcVersions == MVCProjectVersions.MVC4) ? "400" : "300";
        }
        /// <summary>
        /// To Copy all selected files from temp to selected project solution directory.
        /// </summary>
        /// <param name="SolutionDirectory"></param>
        /// <param name="TargetDirectory"></param>
        public void ProcessCopy(string SolutionDirectory, string TargetDirectory, bool FromSampleCreator)
        {
            // Copies one file or a whole tree with xcopy and blocks until it finishes, so callers
            // can open the copied files right after. SolutionDirectory is the source and
            // TargetDirectory the destination, despite the names.
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.CreateNoWindow = false;
            psi.UseShellExecute = false;
            psi.FileName = "xcopy";
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            // Both paths are wrapped in quotes so spaces survive; /e copies subfolders including
            // empty ones, /y overwrites without asking and /I treats a missing destination as a
            // directory when several files are copied.
            psi.Arguments = "\"" + SolutionDirectory + "\" " + "\"" + TargetDirectory + "\"" + " /e /y /I";
            // This later assignment wins over the earlier false, so no console window appears;
            // UseShellExecute must be false for CreateNoWindow to apply.
            psi.CreateNoWindow = true;
            try
            {
                // Only a failure to start or wait for the process reaches the catch; xcopy's own
                // exit code is not read here, so a copy that xcopy reports as failed raises
                // nothing.
                using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi))
                    proc.WaitForExit();

            }
            catch (Exception ex)
            {
                // The sample creator gets the stack trace in the log file; the interactive wizard
                // shows it in a message box instead.
                if (FromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - ProcessCopy() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// To Get all selected files from temp directory for modification
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>


        public List<FileInfo> FullDirList(DirectoryInfo dir, string searchPattern, string findString, string replaceString, string destinationLocation)
        {
            // Walks dir recursively, renaming matching files and folders by replacing findString
            // with replaceString. Each matching file is rewritten at the new path and its original
            // deleted; every file, renamed or not, is added to the shared _files list, which is
            // returned. If the file pass for a folder throws, the error is logged and null is
            // returned before that folder's subfolders are visited.
            try
            {
                foreach (FileInfo file in dir.GetFiles(searchPattern))
                {
                    if (file != null)
                    {

                        // The test looks only at the part of the path below destinationLocation
                        // (forward slashes normalized), so a findString that occurs in the
                        // destination root itself does not cause a rename.
                        if (file.FullName.Replace(destinationLocation.Replace("/", "\\"), "").Contains(findString))
                        {
                            //Get the path where the newfile have to be copied
                            string Repstring = destinationLocation + (file.FullName.Replace(destinationLocation.Replace("/", "\\"), "")).Replace(findString, replaceString).ToString();

                            //Read the file
                            string TXT = string.Empty;
                            // The whole source text is read into memory first; the new file is
                            // then written from that string, so binary files passing through here
                            // are handled as text.
                            using (StreamReader SR = new StreamReader(file.FullName))
                            {
                                TXT = SR.ReadToEnd();
                            }

                            //Initialize File info with new path
                            FileInfo fileinfo = new FileInfo(Repstring);
                            // An existing file at the new path is left as it is, yet the source
                            // below is still deleted, so the existing file's content is what
                            // survives.
                            if (!fileinfo.Exists)
                            {
                                //Create file in directory if not exist
                                FileStream fs = File.Create(Repstring);
                                // Example: destinationLocation "C:\P", findString "Old",
                                // replaceString "New" and file "C:\P\Views\OldPage.cshtml" give
                                // the new path "C:\P\Views\NewPage.cshtml". GetBytes returns only
                                // the encoded text, so no byte-order mark is written despite the
                                // true flag.
                                byte[] enc = new UTF8Encoding(true).GetBytes(TXT);
                                fs.Write(enc, 0, enc.Length);
                                fs.Dispose();
                            }

                            //Add the file to LIst to update and save

                            _files.Add(fileinfo);
                            //Delete the file from temp folder
                            File.Delete(file.FullName);
                        }
                        else
                        {
                            // Files that need no rename are recorded with their current path and
                            // left in place.
                            _files.Add(file);
                        }



                    }

                }
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - FullDirList() - " + ex.StackTrace);
                // A recursive call that returns null here has its result ignored by the parent, so
                // a failure in one subfolder stops only that subfolder's file pass.
                return null;
            }

            // GetDirectories runs outside the try, so an exception while listing subfolders
            // propagates to the caller instead of being logged.
            foreach (DirectoryInfo d in dir.GetDirectories())
            {

                _folders.Add(d);

                // A directory whose full path contains findString is moved to the replaced name,
                // and the new location is walked once. A failed move is logged, and the directory
                // is walked where it is.
                if (d != null && d.FullName.Contains(findString))
                {
                    try
                    {
                        // The replacement applies to the whole absolute path, so the target is
                        // computed from every part of it; e.g. "C:\P\OldArea" with Old→New moves
                        // to "C:\P\NewArea".
                        string s = d.FullName.Replace(findString, replaceString);
                        DirectoryInfo newDirectory = new DirectoryInfo(s);
                        // MoveTo fails if the target already exists or is on another volume; the
                        // catch then logs it and the folder is walked at its old location instead.
                        d.MoveTo(s);
                        FullDirList(newDirectory, searchPattern, findString, replaceString, destinationLocation);
                        // Skips the walk below, because after a successful move the old path no
                        // longer exists and the new location has already been visited.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - FullDirList() - " + ex.StackTrace);
                    }
                }
                // Reached for folders that do not match findString and for matches whose move
                // failed.
                FullDirList(d, searchPattern, findString, replaceString, destinationLocation);
            }
            // Returns the shared list, which still holds entries from any earlier call on this
            // instance.
            return _files;
        }

        /// <summary>
        /// To Replace the strings and write to corresponding files
        /// </summary>
        /// <param name="file"></param>
        /// <param name="findString"></param>
        /// <param name="replaceString"></param>
        /// <returns></returns>

        public static bool FindAndReplace(string file, string findString, string replaceString)
        {   //File reading
            // Reads the whole file, and only when findString occurs replaces every occurrence
            // (ordinal, case-sensitive) and rewrites the file, returning true; otherwise the file
            // is untouched and false is returned. Example: "a#b#" with "#" → "" becomes "ab". An
            // empty findString passes the Contains test and then makes Replace throw
            // ArgumentException.
            string TXT = string.Empty;
            using (StreamReader SR = new StreamReader(file))
            {
                TXT = SR.ReadToEnd();
            }
            //String replacing and writing.
            if (TXT.Contains(findString))
            {
                TXT = TXT.Replace(findString, replaceString);
                // StreamWriter with only a path overwrites the file and writes UTF-8 without a
                // byte-order mark, whatever encoding the original file had.
                using (StreamWriter SW = new StreamWriter(file))
                {
                    SW.Write(TXT);
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// Same read, test and replace as the static overload; the flag only chooses the encoding
        /// of the rewritten file.
        /// </summary>
        public bool FindAndReplace(string file, string findString, string replaceString, bool encode)
        {   //File reading
            string TXT = string.Empty;
            using (StreamReader SR = new StreamReader(file))
            {
                TXT = SR.ReadToEnd();

            }
            //String replacing and writing.
            if (TXT.Contains(findString))
            {
                TXT = TXT.Replace(findString, replaceString);

                if (encode)
                {
                    // UTF8Encoding(true, true) makes the writer emit a byte-order mark and throw
                    // on invalid characters instead of substituting them.
                    using (StreamWriter SW = new StreamWriter(file, false, new UTF8Encoding(true, true)))
                    {
                        SW.Write(TXT);
                    }
                }
                else
                {
                    // Without an encoding argument the writer uses UTF-8 without a byte-order
                    // mark, the same as the static overload.
                    using (StreamWriter SW = new StreamWriter(file, false))
                    {
                        SW.Write(TXT);
                    }
                }
                return true;
            }
            return false;

        }

        /// <summary>
        /// To Generate T4 templates
        /// </summary>
        /// <param name="templatePath"></param>
        /// <returns></returns>
        /// 

        public string GenerateT4Template(string templatePath, string filename)
        {
            // Renders the template at templatePath with the text-templating engine and a
            // CustomCmdLineHost, and writes the output to the SyncSamples folder under the temp
            // path as filename plus the extension the host reports. Returns that full path, or an
            // empty string after logging any failure; callers pass the result straight to
            // ProcessCopy and File.Delete.
            try
            {
                CustomCmdLineHost host = new CustomCmdLineHost();
                var engine = new Microsoft.VisualStudio.TextTemplating.Engine();
                var input = new Uri(templatePath).LocalPath;
                host.TemplateFileValue = input;
                var templateContents = File.ReadAllText(input);
                // The host is given the template path before processing so that paths inside the
                // template are resolved relative to the template file.
                var output = engine.ProcessTemplate(templateContents, host);
                // FileExtension is read after ProcessTemplate, so it reflects whatever the host
                // recorded while the template was processed.
                string outputFileName = filename + host.FileExtension;

                // GetTempPath returns a path that ends with a separator, so appending the folder
                // name directly is valid.
                string path = Path.GetTempPath() + "SyncSamples";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + "\\" + outputFileName;

                // Overwrites any file of the same name left by an earlier call, so the same
                // product rendered twice reuses one temp file.
                File.WriteAllText(path, output);

                return path;
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardModel.cs - GenerateT4Template() - " + ex.StackTrace);
                // An empty return value means failure; callers do not test for it and pass it on
                // to ProcessCopy and File.Delete.
                return string.Empty;
            }
        }

        public string GetTemplatePath(int MVCLanguageID, bool IsCallFromSampleCreator, PlatFormName platformName)
        {
            // Returns the language-specific template root. In sample-creator mode it sits beside
            // the executing assembly, as a path derived from the CodeBase URI; otherwise under the
            // install location, which must end with a separator because the subfolder is appended
            // directly.
            string path = string.Empty;
            if (IsCallFromSampleCreator)
            {
                // Language 1 selects the CSharp folder; any other language ID selects VB.
                path = MVCLanguageID == 1 ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\CSharp" : Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\VB";
            }
            else
            {
                // The classic platform has its own layout; any other uses the ASP.NET MVC folders.
                string PathString = platformName == PlatFormName.MVCClassic ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Templates\\" : "Utilities\\Sample Creator\\ASP.NET MVC\\Templates\\";
                // Example: install location "C:\X\", MVC platform and language 2 give
                // "C:\X\Utilities\Sample Creator\ASP.NET MVC\Templates\VB".
                path = MVCLanguageID == 1 ? GetBuildInstalledLocation() + PathString + "CSharp" : GetBuildInstalledLocation() + PathString + "VB";
            }
            return path;
        }

        /// <summary>
        /// To format the content of file and encode to UTF 8 
        /// </summary>
        /// <param name="desFilePath"></param>
        public void FormatAndEncodeFile(string desFilePath)
        {
            try
            {
                // Drops every line that is empty or whitespace-only, including blank lines the
                // template meant to keep between blocks.
                string[] s = System.IO.File.ReadAllLines(desFilePath).Where(line => line.Trim() != string.Empty).ToArray(); // remove empty lines
                // The file is deleted before the new content is written, so the new file is
                // created fresh.
                System.IO.File.Delete(desFilePath);
                // Encoding.UTF8 makes WriteAllLines write a byte-order mark, and every line, the
                // last included, ends with Environment.NewLine.
                System.IO.File.WriteAllLines(desFilePath, s, System.Text.Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // Failures are only logged, in both modes, so the wizard goes on with the file as
                // it was before this call.
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FormatAndEncodeFile() - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Remove Unwanted Find Strings from Files
        /// </summary>
        /// <param name="desFilePath"></param>
        public void RemoveUnwantedFindStrings(string desFilePath, bool IsViewFile, PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            try
            {
                // The MVC platform reads ASPMVCSamples.xml and any other platform Sample.xml; the
                // XML is loaded again on each call.
                string xfilePath = platformName == PlatFormName.MVC ? "\\Resources\\ASPMVCSamples.xml" : "\\Resources\\Sample.xml";
                string PathString = platformName == PlatFormName.MVC ? "Utilities\\Sample Creator\\ASP.NET MVC" : "Utilities\\Sample Creator\\ASP.NET MVC Classic";
                string xFilePath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + PathString;
                // Uses the full samples XML, not the trimmed selection, so markers of every
                // product's categories are removed, whether selected or not.
                XElement xComponent = XElement.Load(xFilePath + xfilePath);

                // Extension methods flatten the lists: this collects the Category children of all
                // Product elements at once.
                List<XElement> ProductNode = xComponent.Elements("Product").ToList();
                List<XElement> _categoryNode = ProductNode.Elements("Category").ToList();
                if (IsViewFile)
                {
                    foreach (XElement _category in _categoryNode)
                    {
                        List<XElement> _viewNode = _category.Elements("View").ToList();
                        List<XElement> _findAndReplaceNode = _viewNode.Elements("FindAndReplace").ToList();
                        foreach (XElement _findEle in _findAndReplaceNode)
                        {
                            // Only FindString values containing '#' are treated as leftover
                            // markers; others stay in the file. This runs after the feature
                            // replacements, so only markers no snippet consumed are still present.
                            if (_findEle.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                // In views a leftover marker becomes a single space rather than
                                // nothing.
                                FindAndReplace(desFilePath, _findEle.Attribute("FindString").Value.ToString(), " ");
                            }
                        }
                    }
                    // Only the start and end marker comments are removed from views; the content
                    // between them stays.
                    FindAndReplace(desFilePath, "<!--ControlSnippetStart###-->", string.Empty);
                    FindAndReplace(desFilePath, "<!--ControlSnippetEnd###-->", string.Empty);
                }
                else
                {
                    foreach (XElement _category in _categoryNode)
                    {
                        List<XElement> _controllerNode = _category.Elements("Controller").ToList();
                        List<XElement> _findAndReplaceNode = _controllerNode.Elements("FindAndReplace").ToList();
                        foreach (XElement _findEle in _findAndReplaceNode)
                        {
                            if (_findEle.Attribute("FindString").Value.ToString().Contains("#"))
                            {
                                // In controllers leftover markers are removed entirely.
                                FindAndReplace(desFilePath, _findEle.Attribute("FindString").Value.ToString(), "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - RemoveUnwantedFindStrings() - " + ex.StackTrace);
            }

        }

        public void RouteConfigFileChanges(string projectFilePath, int MVCVersionID, int MVCLanguageID)
        {
            try
            {
                string RouteFile = string.Empty;
                // Version ID 1 (MVC3 in GetMVCVersion) keeps its routes in Global.asax; every
                // other ID uses App_Start\RouteConfig. Example: version 2 and language 1 give
                // projectFilePath + "\App_Start\RouteConfig.cs".
                RouteFile = MVCVersionID == 1 ? projectFilePath + "\\Global.asax" : projectFilePath + "\\App_Start\\RouteConfig";
                RouteFile += MVCLanguageID == 1 ? ".cs" : ".vb";

                if (MVCLanguageID == 1)
                {
                    // The match is exact text, spacing included; if the project template writes
                    // the default route differently, nothing is replaced, but the file is still
                    // reformatted below.
                    FindAndReplace(RouteFile, "{ controller = \"Home\", action = \"Index\", id = UrlParameter.Optional }", "{ controller = \"Layout\", action = \"ControlsInLayout\", id = UrlParameter.Optional }");
                }
                else
                {
                    FindAndReplace(RouteFile, "{.controller = \"Home\", .action = \"Index\", .id = UrlParameter.Optional}", "{.controller = \"Layout\", .action = \"ControlsInLayout\", .id = UrlParameter.Optional}");
                }

                // Runs even when no route was replaced, so the route file always loses its blank
                // lines and is rewritten as UTF-8 with a byte-order mark.
                FormatAndEncodeFile(RouteFile);
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - RouteConfigFileChanges() - " + ex.StackTrace);
            }
        }

        public void ModifyIndexPage(List<XElement> productsNode, string projPath, bool IsRazor, int MVCLanguageID, int MVCVersionID, bool IsLayoutCombination, ObservableCollection<MVCVersion> MVCVersions)
        {
            List<XElement> xcomNode = productsNode;
            // Razor picks .cshtml for language 1 and .vbhtml otherwise; non-Razor always picks
            // .aspx, whatever the language.
            var srcExtension = IsRazor ? (MVCLanguageID == 1) ? ".cshtml" : ".vbhtml" : ".aspx";
            var destpath = projPath + "\\Views\\Home\\Index" + srcExtension;
            // The whole block built below replaces this marker comment in Views\Home\Index; if the
            // page lacks the marker, the page is left unchanged.
            var FindStr = "<!--SamplesToBeReplaced-->";//String to be replaced

            string NewString = "<table class=\"tabstyle\"><tr><td style=\"padding:25px\">" + Environment.NewLine;
            NewString += "<div class=\"desc\">" + Environment.NewLine +
                          "<p>Thank you for using Syncfusion ASP.NET MVC Wizard. We have modified the default ASP.NET MVC internet application project template to create this application based on Syncfusion controls and settings picked during the wizard configuration." + Environment.NewLine +
                          "The following are the links to the samples, added in this application:" + Environment.NewLine +
                          "</p>" + Environment.NewLine +
                          "</div>" + Environment.NewLine;
            NewString += "<div class=\"sf-samples\">" + Environment.NewLine;
            NewString += "\t<ul class=\"ulstyle\">" + Environment.NewLine;

            // A layout combination produces a single link to Layout/ControlsInLayout instead of
            // per-product links, matching the route default set by RouteConfigFileChanges.
            if (IsLayoutCombination)
            {
                NewString += FormatActionLinks("LayoutCombinations", "ControlsInLayout", "Layout", MVCLanguageID, IsRazor);
            }
            else
            {
                // For each product, one link per SampleNode of each Category is added, followed by
                // a link to the product's own features page.
                foreach (XElement _product in xcomNode)
                {
                    List<XElement> _categoryNode = _product.Elements("Category").ToList();
                    foreach (XElement category in _categoryNode)
                    {
                        List<XElement> sampleNode = category.Elements("SampleNode").ToList();

                        // Categories without SampleNode children add no link.
                        if (sampleNode.Count > 0)
                        {
                            foreach (XElement samplenode in sampleNode)
                            {
                                string actionName = samplenode.Attribute("action").Value;
                                string controllerName = samplenode.Attribute("controller").Value;
                                string displayname = samplenode.Attribute("displayname").Value;
                                NewString += FormatActionLinks(displayname, actionName, controllerName, MVCLanguageID, IsRazor);
                            }
                        }
                        else
                        {
                            string actionName = category.Attribute("action").Value;
                            string controllerName = category.Attribute("controller").Value;
                            string displayname = category.Attribute("displayname").Value;
                        }

                    }
                    // Example: product "Grid" adds a link titled "Grid" to action "GridFeatures"
                    // on controller "Grid", the page AddFilesInViews creates as
                    // Views\Grid\GridFeatures.
                    NewString += FormatActionLinks(_product.Attribute("name").Value.ToString(), _product.Attribute("name").Value.ToString() + "Features", _product.Attribute("name").Value.ToString(), MVCLanguageID, IsRazor);
                }
            }
            NewString += "\t \t</ul>" + Environment.NewLine;
            NewString += "\t</div>" + Environment.NewLine;
            NewString += "\t\t\t</td>" + Environment.NewLine + "\t\t</tr>" + Environment.NewLine + "\t</table>";
            // Looks up MVC4's ID in the list given instead of assuming a number; with
            // GetMVCVersion's list it is 2. The result is null when the list has no MVC4 entry.
            var isMVC4Exist = MVCVersions.Where(p => p.VersionDesc == "MVC4").Select(x => x.VersionID).FirstOrDefault();
            if (isMVC4Exist.HasValue && isMVC4Exist.Value == MVCVersionID)
            {
                NewString += Environment.NewLine + "<div class=\"clear-fix\"> </div>";
            }
            else
            {
                NewString += Environment.NewLine + "<div class=\"clear\"> </div>";
            }
            // Uses the static overload, so the Index page is rewritten as UTF-8 without a
            // byte-order mark.
            FindAndReplace(destpath, FindStr, NewString);

        }

        public string FormatActionLinks(string displayName, string actionName, string controllerName, int MVCLanguageID, bool IsRazor)
        {
            // Builds one list item with an Html.ActionLink call. Razor prefixes "@"; ASPX wraps
            // the call in "<% =" and "%>". The names are inserted verbatim between double quotes,
            // so they must not themselves contain double quotes.
            var RazorVariable = IsRazor ? "@" : "=";
            string ActionLinks = string.Empty;

            ActionLinks += "\t<li class=\"list\">" + Environment.NewLine;
            ActionLinks += "\t<div class=\"column\">" + Environment.NewLine;
            if (MVCLanguageID.Equals(1))
            {
                // Example, C# Razor: ("Grid", "GridFeatures", "Grid") gives
                // @Html.ActionLink("Grid","GridFeatures","Grid",null, new { Style = "..." }).
                ActionLinks += " \t" + (!IsRazor ? "<% " : "") + RazorVariable + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",null, new { Style = \"text-decoration:none;color:#616161;\"})" + (!IsRazor ? "%> " : "") + Environment.NewLine;
            }
            else
            {
                // The VB form passes Nothing and a New With {Key .Style = ...} object for the same
                // route values and HTML attributes.
                ActionLinks += " \t" + (!IsRazor ? "<% " : "") + RazorVariable + "Html.ActionLink(\"" + displayName + "\",\"" + actionName + "\",\"" + controllerName + "\",Nothing, New With {Key .Style = \"text-decoration:none;color:#616161;\"})" + (!IsRazor ? "%> " : "") + Environment.NewLine;
            }
            ActionLinks += "\t</div>" + Environment.NewLine;
            ActionLinks += "\t</li>" + Environment.NewLine;
            return ActionLinks;
        }


        /// <summary>
        /// The classic platform reads Sample.xml and MVC reads ASPMVCSamples.xml. The returned tree
        /// is the trimmed copy, and the file on disk is not changed.
        /// </summary>
        public XElement GetSelectedProductFeatures(List<string> productList, List<string> featureList, PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            // Note the two tests differ: the XML file depends on whether the platform is
            // MVCClassic, the folder on whether it is MVC.
            string xfilePath = platformName == PlatFormName.MVCClassic ? "\\Resources\\Sample.xml" : "\\Resources\\ASPMVCSamples.xml";
            string PathString = platformName == PlatFormName.MVC ? "Utilities\\Sample Creator\\ASP.NET MVC" : "Utilities\\Sample Creator\\ASP.NET MVC Classic";
            string xFilePath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + PathString;
            #region Copy all Selected Product and Controller to xml
            XElement xElement = XElement.Load(xFilePath + xfilePath);
            List<XElement> productNode = xElement.Elements("Product").ToList();
            List<XElement> tileNode = xElement.Element("Tile").Elements("TileProduct").ToList();
            List<string> modifiedProductList = new List<string>();
            // Product names from the UI are normalized to the XML's names: "PDF" becomes "Pdf" and
            // spaces are removed, e.g. "PDF Viewer" becomes "PdfViewer".
            modifiedProductList = productList.Select(prod => prod.Replace("PDF", "Pdf")).ToList();
            modifiedProductList = modifiedProductList.Select(prod => prod.Replace(" ", "")).ToList();
            // Both node lists were materialized with ToList before this loop, so removing nodes
            // does not shift the indexes being walked.
            for (int i = 0; i < productNode.Count; i++)
            {
                if (!modifiedProductList.Contains(productNode[i].Attribute("name").Value.ToString()))
                {
                    productNode[i].Remove();
                    // The i-th TileProduct is removed together with the i-th Product, which
                    // requires the Tile section to list the same products in the same order.
                    tileNode[i].Remove();
                }
                else
                {
                    List<XElement> categoryNode = productNode[i].Elements("Category").ToList();

                    for (int j = 0; j < categoryNode.Count; j++)
                    {
                        // A category is kept only when its "feature" attribute exactly matches an
                        // entry in featureList, such as a value from GetSelectedFeatures.
                        if (!featureList.Contains(categoryNode[j].Attribute("feature").Value.ToString()))
                        {
                            categoryNode[j].Remove();
                        }

                    }


                }
            }

            #endregion
            // Returns the trimmed in-memory tree; the XML file on disk is not modified.
            return xElement;
        }

        /// <summary>
        /// TO Update Selected Products to New Project
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public List<XElement> GetSelectedProductsNode(XElement xElement, PlatFormName platformName)
        {
            // Round-trips the tree through a temp file so the returned Product elements belong to
            // a newly loaded document and edits to them do not reach the tree passed in. The root
            // must be named SampleSetting; the temp file is deleted before returning.
            string path = System.IO.Path.GetTempPath() + "SyncSamples";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path = path + (platformName == PlatFormName.MVCClassic ? "\\Sample.xml" : "\\ASPMVCSamples.xml");
            // Written under the same file name as the source XML, so two runs at once on one
            // machine would share this temp file.
            System.IO.File.WriteAllText(path, xElement.ToString());
            XDocument Doc = XDocument.Load(path);
            List<XElement> Productscomnode = Doc.Element("SampleSetting").Elements("Product").ToList();
            File.Delete(path);
            return Productscomnode;
        }

        public void FeatureCodeReplacementInViews(List<XElement> xcatEle, XElement xEle, string category, string FeatureString, string viewFile, string desfilepath, string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID, int ViewEngineID)
        {
            try
            {

                // xcatEle are the Category elements of one product. Non-combo categories
                // contribute their View snippets as a whole, while a combo category contributes
                // only the snippets whose Type equals the item chosen in its drop-down. Each
                // snippet replaces a marker in the view file desfilepath.
                List<XElement> catFilterEle = new List<XElement>();
                List<XElement> viewEle = new List<XElement>();
                foreach (XElement ele in xcatEle)
                {
                    if (ele.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        catFilterEle.Add(ele);
                    }
                }
                // Gathers the View/FindAndReplace nodes of every non-combo category of this
                // product into one list before the main loop.
                List<XElement> ProductFilterEle = catFilterEle.Elements("View").ToList();
                List<XElement> FrNodeele = ProductFilterEle.Elements("FindAndReplace").ToList();

                if (FeatureString != null || xEle.Attribute("name").Value.ToString() != null)
                {
                    foreach (XElement ele in xcatEle)
                    {

                        // category holds the product name here (AddFilesInViews passes
                        // productname), so this picks combo categories whose controller is the
                        // current product.
                        if (ele.Attribute("IsCombo").Value.ToString() == "True" && ele.Attribute("controller").Value.ToString() == category)
                        {

                            // Example: FeatureCommon "Chart Types" with "Line" chosen in the UI
                            // gives Type "Line"; an unchecked product or a missing choice gives an
                            // empty string, which matches only snippets with an empty Type.
                            String Type = GetSelectedItem(ele.Attribute("FeatureCommon").Value.ToString(), category, UserInterface);
                            // When several categories share this feature and controller, the last
                            // one's View snippets are kept, since viewEle is reassigned on each
                            // match.
                            foreach (var cat in xcatEle)
                            {
                                if (cat.Attribute("feature").Value.ToString() == ele.Attribute("feature").Value.ToString() && cat.Attribute("controller").Value.ToString() == category)
                                {
                                    List<XElement> catViewEle = cat.Elements("View").ToList();
                                    viewEle = catViewEle.Elements("FindAndReplace").ToList();
                                }
                            }
                            // If no category matched, viewEle still holds the list from an earlier
                            // combo category, or the empty list created above.
                            foreach (var viewele in viewEle)
                            {
                                // "Different" marks products whose view text differs per view
                                // engine, so the ViewEngine attribute must also match; values are
                                // compared as strings, e.g. MVCLanguageID 1 matches language="1".
                                if (viewFile == "Different")
                                {
                                    if (viewele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && viewele.Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString() && Type == viewele.Attribute("Type").Value.ToString())
                                    {
                                        var ReplaceString = viewele.Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, viewele.Attribute("FindString").Value.ToString(), ReplaceString);
                                    }
                                }
                                else
                                {
                                    if (viewele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && Type == viewele.Attribute("Type").Value.ToString())
                                    {
                                        var ReplaceString = viewele.Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, viewele.Attribute("FindString").Value.ToString(), ReplaceString);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // The non-combo snippets are applied once for every non-combo
                            // category; after the first pass their markers are usually gone, so
                            // later passes find nothing and leave the file alone.
                            for (int k = 0; k < FrNodeele.Count; k++)
                            {
                                if (viewFile == "Different")
                                {
                                    if (FrNodeele[k].Attribute("language").Value.ToString() == MVCLanguageID.ToString() && FrNodeele[k].Attribute("ViewEngine").Value.ToString() == ViewEngineID.ToString())
                                    {
                                        var ReplaceString = FrNodeele[k].Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, FrNodeele[k].Attribute("FindString").Value.ToString(), ReplaceString);
                                    }
                                }
                                else
                                {
                                    if (FrNodeele[k].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                    {
                                        var ReplaceString = FrNodeele[k].Element("ReplaceString").Value;
                                        FindAndReplace(desfilepath, FrNodeele[k].Attribute("FindString").Value.ToString(), ReplaceString);
                                    }
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInViews() - " + ex.StackTrace);
            }
        }

        public void FeatureCodeReplacementInControllers(List<XElement> xcatEle, XElement xElem, string productName, string filePath, string fileName, string tempPath, ObservableCollection<Product> UserInterface, int MVCLanguageID)
        {
            try
            {
                // Same scheme as FeatureCodeReplacementInViews, applied to the Controller snippets
                // and to the file filePath + fileName; there is no view-engine test because
                // controllers are shared by both view engines.
                List<XElement> catFilterEle = new List<XElement>();
                List<XElement> ProductFilterEle = new List<XElement>();
                List<XElement> FilterEle = new List<XElement>();
                List<XElement> FrNodeele = new List<XElement>();


                foreach (XElement ele in xcatEle)
                {
                    if (ele.Attribute("IsCombo").Value.ToString() == "False")
                    {
                        catFilterEle.Add(ele);
                    }
                }

                // Collects the Controller/FindAndReplace nodes of all non-combo categories of this
                // product up front.
                ProductFilterEle = catFilterEle.Elements("Controller").ToList();
                FilterEle = ProductFilterEle.Elements("FindAndReplace").ToList();
                if (xElem.Attribute("name").Value.ToString() != null)
                {
                    foreach (XElement ele in xcatEle)
                    {

                        // productName is compared with each category's controller attribute, so a
                        // combo applies only to categories belonging to this product's controller.
                        if (ele.Attribute("IsCombo").Value.ToString() == "True" && ele.Attribute("controller").Value.ToString() == productName)
                        {

                            String Type = GetSelectedItem(ele.Attribute("FeatureCommon").Value.ToString(), productName, UserInterface);
                            foreach (var cat in xcatEle)
                            {
                                if (cat.Attribute("feature").Value.ToString() == ele.Attribute("feature").Value.ToString() && cat.Attribute("controller").Value.ToString() == productName)
                                {
                                    var CatFilterEle = cat.Elements("Controller").ToList();
                                    FrNodeele = CatFilterEle.Elements("FindAndReplace").ToList();
                                }
                            }
                            // FrNodeele is reassigned by the loop above; when nothing matched it
                            // keeps its previous contents.
                            foreach (var Ele in FrNodeele)
                            {
                                if (Ele.Attribute("language").Value.ToString() == MVCLanguageID.ToString() && Type == Ele.Attribute("Type").Value.ToString())
                                {
                                    var ReplaceString = Ele.Element("ReplaceString").Value;
                                    FindAndReplace(filePath + fileName, Ele.Attribute("FindString").Value.ToString(), ReplaceString);
                                }
                            }
                        }
                        else
                        {
                            // As in the views method, these shared snippets run once per non-combo
                            // category, and repeats do nothing once their markers are gone.
                            for (int k = 0; k < FilterEle.Count; k++)
                            {
                                if (FilterEle[k].Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                {
                                    var ReplaceString = FilterEle[k].Element("ReplaceString").Value;
                                    FindAndReplace(filePath + fileName, FilterEle[k].Attribute("FindString").Value.ToString(), ReplaceString);
                                }

                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - FeatureCodeReplacementInControllers() - " + ex.StackTrace);
            }
        }

        /// <summary>
        /// This method returns the selected item from corresponding Featurename and Productname
        /// </summary>
        /// <param name="Featurename"></param>
        /// <param name="Productname"></param>
        /// <returns></returns>

        public string GetSelectedItem(string Featurename, string Productname, ObservableCollection<Product> UserInterface)
        {
            // Looks at products that are checked or indeterminate (IsChecked null) and named
            // Productname, and returns the chosen item of the combo whose Text equals Featurename.
            // It returns an empty string when the product is unchecked, the combo is missing, or
            // its choice is "Select"; if several combos match, the last one wins.
            string SelectedItem = "";

            //Find the selected product
            var Selectedproduct = UserInterface.Where(pdt => pdt.IsChecked == true || pdt.IsChecked == null);

            //Find the Corresponding Feature in the selected product
            foreach (var selectedProduct in Selectedproduct)
            {
                // Combos still on "Select" are filtered out before the name comparison, so they
                // fall through to the empty result.
                var SelectedComboFeature = selectedProduct.ComboFeatures.Where(fe => fe.SelectedItem != "Select");
                if (selectedProduct.Name == Productname)
                {
                    foreach (var selectedItems in SelectedComboFeature)
                    {
                        if (selectedItems.Text == Featurename)
                        {
                            SelectedItem = selectedItems.SelectedItem;
                        }
                    }
                }
            }
            //return the current selected Item i.e combo Item from the Available Features
            return SelectedItem;
        }
        public string AddFilesInViews(XElement xElement, string projectPath, List<string> featureList, bool IsRazor, int MVCLanguageID, FileReference _fileReference, string _fileReferenceCode, string SelectedTheme, ObservableCollection<Product> UserInterface, int ViewEngineID, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName)
        {
            try
            {
                // xElement is the trimmed selection; each Product in it yields one view file at
                // Views\<name>\<name>Features.
                List<XElement> productNode = xElement.Elements("Product").ToList();
                string path = string.Empty;
                string tempPath = string.Empty;
                string targetPath = string.Empty;
                string str_filereference = string.Empty;
                string fileName = string.Empty;
                string FileReferenceString = string.Empty;
                ReplaceDetails replaceDetails = new ReplaceDetails();
                List<XElement> xcatEle = new List<XElement>();
                string productname = string.Empty;
                string viewfile = string.Empty;
                foreach (XElement xEle in productNode)
                {
                    // Both the name and the ViewFile attribute are required on every product; a
                    // missing one throws and ends the whole method through the catch.
                    productname = xEle.Attribute("name").Value.ToString();
                    viewfile = xEle.Attribute("ViewFile").Value.ToString();
                    targetPath = projectPath + "\\Views\\" + productname;

                    // CreateDirectory does nothing if the folder already exists, so re-running
                    // over an existing project is fine.
                    Directory.CreateDirectory(targetPath);

                    List<XElement> categoryNode = xEle.Elements("Category").ToList();
                    List<string> includeFiles = new List<string>();
                    string FindString = string.Empty;
                    List<XElement> viewEle = new List<XElement>();

                    // Template layout: <language root>\<product>\Razor or
                    // \Aspx\<product>Features.tt.
                    path = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName);
                    path = IsRazor ? path + "\\" + xEle.Attribute("name").Value + "\\Razor" : path + "\\" + xEle.Attribute("name").Value + "\\Aspx";

                    path = path + "\\" + productname + "Features.tt";
                    // Renders into the temp folder; the rendered file's extension comes from the
                    // template, and the path built below assumes it matches the chosen view engine
                    // and language.
                    tempPath = GenerateT4Template(path, productname + "Features");
                    // A trailing backslash on the target makes xcopy copy the single temp file
                    // into the view folder under its own name.
                    ProcessCopy(tempPath, targetPath + "\\", IsCallFromSampleCreator);

                    // The sample creator does not touch a project; it collects reference strings
                    // that the caller inserts into a project file.
                    if (IsCallFromSampleCreator)
                    {
                        fileName = productname + "\\" + productname + "Features";
                        fileName += IsRazor ? ((MVCLanguageID == 1) ? ".cshtml" : ".vbhtml") : ".aspx";
                        // ViewFile is a pattern holding "$FileName$", with backticks standing for
                        // double quotes; e.g. fileName "Grid\GridFeatures.cshtml" is substituted
                        // and every backtick becomes a double quote.
                        str_filereference = _fileReference.ViewFile.Replace("$FileName$", fileName).Replace('`', '"');
                        // A reference is appended only if the same text is not already contained
                        // in the accumulated string, so repeated products add it once.
                        _fileReferenceCode += !_fileReferenceCode.Contains(str_filereference) ? (str_filereference) : "";
                    }


                    // Must give the same name the template produced, since everything after this
                    // point edits that file in place.
                    if (IsRazor && MVCLanguageID == 1)
                    {
                        FileReferenceString = targetPath + "\\" + productname + "Features.cshtml";
                    }
                    else if (IsRazor && MVCLanguageID != 1)
                    {
                        FileReferenceString = targetPath + "\\" + productname + "Features.vbhtml";
                    }
                    else
                    {
                        FileReferenceString = targetPath + "\\" + productname + "Features.aspx";
                    }
                    if (!IsCallFromSampleCreator)
                    {
                        // The file is added to the EnvDTE project before the edits below; they
                        // change the file on disk only, after it is already part of the project.
                        wizardproject.ProjectItems.AddFromFile(FileReferenceString);
                        FindAndReplace(FileReferenceString, replaceDetails.projectNameFindString, wizardproject.Name);
                    }

                    // Builds an HTML list of this product's categories; only categories whose
                    // controller equals the product name are listed.
                    foreach (XElement _category in categoryNode)
                    {
                        if (_category.Attribute("controller").Value.ToString() == productname)
                        {
                            if (_category.Attribute("IsCombo").Value.ToString() == "True")
                            {
                                // Example: FeatureCommon "Chart Types" with "Line" chosen gives
                                // "<li> Chart Types - Line</li>"; with no choice the text after
                                // the dash is empty.
                                FindString += "<li> " + _category.Attribute("FeatureCommon").Value.ToString() + " - " + GetSelectedItem(_category.Attribute("FeatureCommon").Value.ToString(), productname, UserInterface) + "</li>" + Environment.NewLine;
                            }
                            else
                            {
                                FindString += "<li> " + _category.Attribute("FeatureCommon").Value.ToString() + "</li>" + Environment.NewLine;
                            }                            
                        }

                    }
                    // Products whose ThemsEnable attribute is "True" also list the selected theme.
                    if (xEle.Attribute("ThemsEnable").Value.ToString() == "True")
                    {
                        FindString += "<li> Theme - " + SelectedTheme + "</li>" + Environment.NewLine;
                    }
                    // Fills the features marker first; the snippet replacements and the removal of
                    // leftover markers must come after it, or that marker would be stripped as
                    // unused.
                    FindAndReplace(FileReferenceString, replaceDetails.FindString, FindString);
                    // The built list is passed as FeatureString, where it only has to be non-null;
                    // category receives the product name.
                    FeatureCodeReplacementInViews(categoryNode, xEle, productname, FindString, viewfile, FileReferenceString, tempPath, UserInterface, MVCLanguageID, ViewEngineID);
                    // Runs after every snippet was applied, so only markers no snippet used are
                    // removed.
                    RemoveUnwantedFindStrings(FileReferenceString, true, platformName, IsCallFromSampleCreator);
                    // Comes last because it rewrites the file with blank lines removed and a UTF-8
                    // byte-order mark.
                    FormatAndEncodeFile(FileReferenceString);
                   
                    // The temp copy is no longer needed once xcopy has placed it in the project.
                    File.Delete(tempPath);
                }
                return _fileReferenceCode;
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining products, and the string collected so far is
                // dropped in favour of an empty one.
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInViews() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }

        public string AddFilesInControllers(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference, ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName)
        {
            try
            {
                // Each product in the selection yields Controllers\<name>Controller.cs or .vb from
                // the template <name>\Controller\<name>Controller.tt, then gets its controller
                // snippets, leftover-marker removal and reformatting.
                List<XElement> productNode = xElement.Elements("Product").ToList();
                string path = string.Empty;
                string tempPath = string.Empty;
                string targetPath = string.Empty;
                string str_filereference = string.Empty;
                string encodeStr_filereference = string.Empty;
                string fileFrom = string.Empty;
                string fileName = string.Empty;
                string retStr = string.Empty;
                // The trailing backslash lets ProcessCopy drop files into the folder and lets
                // targetPath + fileFrom form each file's full path.
                targetPath = projectPath + "\\Controllers\\";
                ReplaceDetails replaceDetails = new ReplaceDetails();
                string xfilePath = platformName == PlatFormName.MVC ? "\\Resources\\ASPMVCSamples.xml" : "\\Resources\\Sample.xml";
                string PathString = platformName == PlatFormName.MVC ? "Utilities\\Sample Creator\\ASP.NET MVC" : "Utilities\\Sample Creator\\ASP.NET MVC Classic";
                string xFilePath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + PathString;
                // The full samples XML is loaded here as well, from the same folder logic the
                // other methods use.
                XElement xComponent = XElement.Load(xFilePath + xfilePath);
                List<XElement> _comProduct = xComponent.Elements("Product").ToList();
                List<XElement> _comCategory = _comProduct.Elements("Category").ToList();
                List<XElement> _comItem = new List<XElement>();
                foreach (XElement xEle in productNode)
                {
                    var filename = xEle.Attribute("name").Value.ToString();
                    List<XElement> categoryNode = xEle.Elements("Category").ToList();
                    List<string> includeFiles = new List<string>();
                    //Initialising the variable
                    List<XElement> _categoryFindAndReplaceNode = new List<XElement>();


                    path = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName);
                    // Example: product "Grid" and language 1 give "<template
                    // root>\Grid\Controller\GridController.tt".
                    path = path + "\\" + xEle.Attribute("name").Value + "\\Controller\\" + xEle.Attribute("name").Value + "Controller.tt";
                    fileFrom = xEle.Attribute("name").Value + "Controller";
                    tempPath = GenerateT4Template(path, fileFrom);
                    // The rendered file is copied into Controllers before fileFrom gets its
                    // extension, so the name below must match the extension the template produced.
                    ProcessCopy(tempPath, targetPath, IsCallFromSampleCreator);

                    // Language 1 gives ".cs", any other ".vb"; fileFrom is now the file name
                    // inside Controllers.
                    fileFrom += (MVCLanguageID == 1) ? ".cs" : ".vb";

                    if (IsCallFromSampleCreator)
                    {
                        // ControllerFile is a pattern like ViewFile: "$FileName$" is replaced with
                        // the controller file name and backticks become double quotes.
                        encodeStr_filereference = _fileReference.ControllerFile.Replace("$FileName$", fileFrom).Replace('`', '"');
                        retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                    }
                    else
                    {
                        wizardproject.ProjectItems.AddFromFile(targetPath + fileFrom);
                    }

                    // Applied to the copy in Controllers, not to the temp file, so the order
                    // against the temp deletion below does not matter.
                    FeatureCodeReplacementInControllers(categoryNode, xEle, filename, targetPath, fileFrom, tempPath, UserInterface, MVCLanguageID);

                    if (!IsCallFromSampleCreator)
                    {
                        // In wizard mode the project-name marker is replaced with the real project
                        // name after the feature snippets, so a snippet may itself contain that
                        // marker.
                        FindAndReplace(targetPath + fileFrom, replaceDetails.projectNameFindString, wizardproject.Name);
                    }

                    // Deleted before the marker cleanup, which works on the copy in Controllers.
                    File.Delete(tempPath);
                    // false selects the Controller markers, which are removed with an empty string
                    // rather than a space.
                    RemoveUnwantedFindStrings(targetPath + fileFrom, false, platformName, IsCallFromSampleCreator);
                    FormatAndEncodeFile(targetPath + fileFrom);
                }
                return retStr;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInControllers() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }


        public bool AssemblyExist(string assemblyname)
        {
            // Returns true only when the assembly given by its display name loads in the
            // reflection-only context from the global assembly cache; any load failure yields
            // false. A loaded assembly stays loaded for the lifetime of the AppDomain.
            bool exists = false;
            try
            {
                exists = Assembly.ReflectionOnlyLoad(assemblyname).GlobalAssemblyCache;
            }
            catch
            {
                exists = false;
            }
            return exists;
        }




        public string AddFilesInModels(XElement xElement, string projectPath, int MVCLanguageID, FileReference _fileReference, ObservableCollection<Product> UserInterface, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName)
        {
            try
            {
                // Only the product named "Grid" produces model files. The classic platform renders
                // GridModel.tt and may patch it for the chosen editing type; the MVC platform
                // copies every file in the template's Models folder instead. Returns the collected
                // project references for the sample creator.
                string path = string.Empty;
                string tempPath = string.Empty;
                string fileFrom = string.Empty;
                string encodeStr_filereference = string.Empty;
                string encodeStr_filePath = string.Empty;
                string targetPath = string.Empty;
                ReplaceDetails replaceDetails = new ReplaceDetails();
                string xfilePath = platformName == PlatFormName.MVC ? "\\Resources\\ASPMVCSamples.xml" : "\\Resources\\Sample.xml";
                string PathString = platformName == PlatFormName.MVC ? "Utilities\\Sample Creator\\ASP.NET MVC" : "Utilities\\Sample Creator\\ASP.NET MVC Classic";
                string xFilePath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + PathString;
                XElement xComponent = XElement.Load(xFilePath + xfilePath);
                List<XElement> _comProduct = xComponent.Elements("Product").ToList();
                List<XElement> _comCategory = _comProduct.Elements("Category").ToList();
                List<string> _selectedFeatureList = new List<string>();
                List<XElement> productNode = xElement.Elements("Product").ToList();
                string ModelPath = string.Empty;
                string retStr = string.Empty;
                targetPath = projectPath + "\\Models\\";

                foreach (XElement xEle in productNode)
                {
                    #region Copy Models template
                    // Every other product is skipped, so for them this method adds nothing and
                    // returns an empty string.
                    if (xEle.Attribute("name").Value.ToString() == "Grid")
                    {
                        var fname = xEle.Attribute("name").Value.ToString();
                        path = GetTemplatePath(MVCLanguageID, IsCallFromSampleCreator, platformName);
                        ModelPath = path + "\\" + fname + "\\Models";
                        path = ModelPath + "\\" + fname + "Model.tt";
                        // Only non-MVC platforms render the model template; for MVC the files are
                        // copied as they are from ModelPath below.
                        if (platformName != PlatFormName.MVC)
                        {
                            tempPath = GenerateT4Template(path, fname + "Model");
                        }
                        fileFrom = MVCLanguageID == 1 ? fname + "Model.cs" : fname + "Model.vb";
                        ProcessCopy(tempPath, targetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            // retStr holds only the current reference; encodeStr_filereference
                            // accumulates them and is what the method returns.
                            retStr = string.Empty;
                            if (platformName == PlatFormName.MVC)
                            {
                                // In sample-creator mode ModelPath comes from the CodeBase URI, so
                                // it is turned back into a local path before listing files.
                                var localPath = new Uri(ModelPath).LocalPath;
                                string[] Allfiles = System.IO.Directory.GetFiles(localPath);
                                foreach (string file in Allfiles)
                                {
                                    ProcessCopy(file, targetPath, IsCallFromSampleCreator);
                                }
                                // The choice between the C# and VB designer entry rests on the
                                // folder name, since GetTemplatePath uses the CSharp folder for
                                // language 1.
                                retStr = localPath.Contains("CSharp") ? "<Compile Include=\"Models\\Northwind.designer.cs\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwind.dbml</DependentUpon></Compile>" : "<Compile Include=\"Models\\Northwnd.designer.vb\"><AutoGen>True</AutoGen><DesignTime>True</DesignTime><DependentUpon>Northwnd.dbml</DependentUpon></Compile>";
                                encodeStr_filereference += !encodeStr_filereference.Contains(retStr) ? (retStr) : "";
                            }
                            else
                            {
                                retStr = _fileReference.ModelsFile.Replace("$FileName$", fileFrom).Replace('`', '"');
                                encodeStr_filereference += !encodeStr_filereference.Contains(retStr) ? (retStr) : "";
                            }
                        }
                        else
                        {
                            if (platformName == PlatFormName.MVC)
                            {
                                // Each file is copied, has the project-name marker replaced and is
                                // added to the project one by one, so every file in that folder
                                // ends up in the project.
                                string[] Allfiles = System.IO.Directory.GetFiles(ModelPath);
                                foreach (string file in Allfiles)
                                {
                                    ProcessCopy(file, targetPath, IsCallFromSampleCreator);
                                    FindAndReplace(targetPath + Path.GetFileName(file), replaceDetails.projectNameFindString, wizardproject.Name);
                                    wizardproject.ProjectItems.AddFromFile(targetPath + Path.GetFileName(file));
                                }
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath + fileFrom);
                                FindAndReplace(targetPath + fileFrom, replaceDetails.projectNameFindString, wizardproject.Name);
                            }
                        }
                        // Patches the classic model only when the Grid's "Editing Type" combo has
                        // a choice other than "Select"; fname is always "Grid" inside this branch.
                        if (GetSelectedItem("Editing Type", fname, UserInterface) != string.Empty && fname == "Grid" && platformName != PlatFormName.MVC)
                        {
                            var productCategoryNode = new List<XElement>();
                            foreach (XElement _xele in _comCategory)
                            {
                                // Searches the full samples XML, not the selection; if several
                                // categories carry "Editing Type", the last one's Models snippets
                                // are used.
                                if (_xele.Attribute("feature").Value.ToString() == "Editing Type")
                                {
                                    List<XElement> _modelEle = _xele.Elements("Models").ToList();
                                    productCategoryNode = _modelEle.Elements("FindAndReplace").ToList();
                                }
                            }
                            // Only snippets for the chosen language apply; unlike views and
                            // controllers, the combo's Type is not compared here.
                            foreach (var _viewele in productCategoryNode)
                            {
                                if (_viewele.Attribute("language").Value.ToString() == MVCLanguageID.ToString())
                                {
                                    var ReplaceString = _viewele.Element("ReplaceString").Value;
                                    FindAndReplace(targetPath + fileFrom, _viewele.Attribute("FindString").Value.ToString(), ReplaceString);
                                }
                            }
                            #region formatting created C# model code For EditingType

                            // Removes blank lines left by the snippets; WriteAllLines without an
                            // encoding writes UTF-8 without a byte-order mark, unlike
                            // FormatAndEncodeFile.
                            string[] s = System.IO.File.ReadAllLines(targetPath + fileFrom).Where(line => line.Trim() != string.Empty).ToArray(); // remove empty lines
                            File.Delete(targetPath + fileFrom);
                            File.WriteAllLines(targetPath + fileFrom, s);
                            #endregion

                            File.Delete(tempPath);
                        }
                    }

                    #endregion
                }
                return encodeStr_filereference;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInModels() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The classic platform copies a shared sprite and per-product images into
        /// Content\SyncfusionImages and returns references. The other platform copies whole image
        /// folders by product name and returns "".
        /// </summary>
        public string AddFilesInContent(XElement xElement, string projectPath, FileReference _fileReference, bool IsCallFromSampleCreator, Project wizardproject, ObservableCollection<Product> UserInterface, PlatFormName platformName)
        {
            try
            {
                string path = string.Empty;
                string tempPath = string.Empty;
                string targetPath = string.Empty;
                // Root folder for all classic images; the classic branch below copies everything
                // beneath it.
                string targetPath1 = projectPath + "\\Content\\SyncfusionImages";
                string encodeStr_filereference = string.Empty;
                string encodeStr_filePath = string.Empty;
                string retStr = string.Empty;
                string PathString = platformName == PlatFormName.MVCClassic ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Templates\\Images\\" : "Utilities\\Sample Creator\\ASP.NET MVC\\Templates\\Images\\";
                // Computed from the registry even in sample-creator mode, so the install key must
                // exist in both modes or the catch is reached.
                string basePath = GetBuildInstalledLocation() + PathString;
                List<XElement> productNode = xElement.Elements("Product").ToList();
                if (platformName == PlatFormName.MVCClassic)
                {
                    if (!Directory.Exists(targetPath1))
                    {
                        Directory.CreateDirectory(targetPath1);
                    }
                    // The shared Common images are copied once per call, before any product is
                    // looked at.
                    path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\Common" : basePath + "Common";
                    var localPath = new Uri(path).LocalPath;
                    // Only icon-sprite.png is referenced or added to the project, whatever else
                    // the Common folder holds.
                    ProcessCopy(localPath, targetPath1 + "\\Common\\", IsCallFromSampleCreator);
                    if (IsCallFromSampleCreator)
                    {
                        encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Common\\icon-sprite.png").Replace('`', '"');
                        retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                    }
                    else
                    {
                        wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Common\\icon-sprite.png");
                    }
                    #region Copy Content files for all selected Products

                    foreach (XElement xEle in productNode)
                    {
                        // Any product whose name contains "Tools" copies the GalleryView and
                        // Rotator folders and two ribbon and toolbar images.
                        if (xEle.Attribute("name").Value.Contains("Tools"))
                        {
                            path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\Tools" : basePath + "Tools";
                            localPath = new Uri(path + "\\GalleryView").LocalPath;
                            targetPath = targetPath1 + "\\GalleryView";
                            if (!Directory.Exists(targetPath))
                            {
                                Directory.CreateDirectory(targetPath);
                            }
                            ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                // The reference list is fixed in code rather than read from disk,
                                // so a file added to the source folder would be copied but not
                                // referenced.
                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\FontColor16.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\Heading1.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\Heading2.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\Heading3.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\Intense.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "GalleryView\\Sort16.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\FontColor16.png");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\Heading1.png");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\Heading2.png");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\Heading3.png");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\Intense.png");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\GalleryView\\Sort16.png");
                            }
                            // localPath and targetPath are reused for each copy, so every block
                            // recomputes both before calling ProcessCopy.
                            localPath = new Uri(path + "\\Rotator").LocalPath;
                            targetPath = targetPath1 + "\\Rotator";
                            if (!Directory.Exists(targetPath))
                            {
                                Directory.CreateDirectory(targetPath);
                            }
                            ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\1.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\2.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\3.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\4.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\5.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\6.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Rotator\\7.jpg").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\1.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\2.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\3.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\4.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\5.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\6.jpg");
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Rotator\\7.jpg");
                            }
                            // A single-file source copies into the images root because of the
                            // trailing backslash on the target.
                            localPath = new Uri(path + "\\sfRibbon.png").LocalPath;
                            ProcessCopy(localPath, targetPath1 + "\\", IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "sfRibbon.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\sfRibbon.png");
                            }

                            localPath = new Uri(path + "\\sfToolbar.png").LocalPath;
                            ProcessCopy(localPath, targetPath1 + "\\", IsCallFromSampleCreator);

                            if (IsCallFromSampleCreator)
                            {
                                encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "sfToolbar.png").Replace('`', '"');
                                retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\sfToolbar.png");
                            }
                        }
                        // Matches by substring, so a name such as "PdfViewer" also enters this
                        // branch.
                        if (xEle.Attribute("name").Value.Contains("DocIO") || xEle.Attribute("name").Value.Contains("Pdf") || xEle.Attribute("name").Value.Contains("XlsIO") || xEle.Attribute("name").Value.Contains("Diagram") || xEle.Attribute("name").Value.Contains("Gauge") || xEle.Attribute("name").Value.Contains("DashboardViewer"))
                        {
                            var strEle = xEle.Attribute("name").Value.ToString();
                            path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\" + strEle : basePath + strEle;
                            // Only the exact name "DocIO" copies its whole image folder and
                            // references each file in it by name.
                            if (strEle == "DocIO")
                            {
                                localPath = new Uri(path).LocalPath;
                                DirectoryInfo directory = new System.IO.DirectoryInfo(localPath);
                                ProcessCopy(localPath, targetPath1, IsCallFromSampleCreator);
                                // The reference list comes from the source folder's files, so it
                                // matches what xcopy copied.
                                foreach (var file in directory.GetFiles("*.*"))
                                {
                                    if (IsCallFromSampleCreator)
                                    {
                                        encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", file.Name).Replace('`', '"');
                                        retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                                    }
                                    else
                                    {
                                        wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\" + file.Name);
                                    }
                                }
                            }
                            // This test is separate from the DocIO one, so a DocIO product also
                            // goes through the ContentName loop in the else branch.
                            if (strEle == "Gauge")
                            {
                                localPath = new Uri(path + "\\Interaction").LocalPath;
                                targetPath = targetPath1 + "\\Interaction";
                                if (!Directory.Exists(targetPath))
                                {
                                    Directory.CreateDirectory(targetPath);
                                }
                                ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\1dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\12 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\17 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\24 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\46 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\61 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";

                                    encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", "Interaction\\100 dog.gif").Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\1dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\12 dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\17 dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\24 dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\46 dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\61 dog.gif");
                                    wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\Interaction\\100 dog.gif");
                                }
                            }
                            else
                            {
                                // Products other than Gauge copy only the files named in their
                                // Contents/ContentName elements; a product without them copies
                                // nothing here.
                                List<XElement> contentsNode = xEle.Elements("Contents").ToList();
                                List<XElement> contentNameNode = contentsNode.Elements("ContentName").ToList();
                                foreach (XElement x in contentNameNode)
                                {
                                    localPath = new Uri(path + "\\" + x.Value.ToString()).LocalPath;
                                    ProcessCopy(localPath, targetPath1, IsCallFromSampleCreator);
                                    if (IsCallFromSampleCreator)
                                    {
                                        encodeStr_filereference = _fileReference.ContentFile.Replace("$FileName$", x.Value.ToString()).Replace('`', '"');
                                        retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                                    }
                                    else
                                    {
                                        wizardproject.ProjectItems.AddFromFile(targetPath1 + "\\" + x.Value.ToString());
                                    }
                                }
                            }
                        }
                        // An empty result (no choice or product unchecked) also differs from
                        // "English", so it counts as a non-English choice in the test below.
                        var ItemSource = GetSelectedItem("Localization", xEle.Attribute("name").Value.ToString(), UserInterface);
                        // Grid and Schedule copy their App_GlobalResources folder unless English
                        // is the selected localization.
                        if ((xEle.Attribute("name").Value.ToString() == "Grid" || xEle.Attribute("name").Value.ToString() == "Schedule") && ItemSource != "English")
                        {
                            path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\" + xEle.Attribute("name").Value.ToString() : basePath + xEle.Attribute("name").Value.ToString();
                            localPath = new Uri(path + "\\App_GlobalResources").LocalPath;
                            targetPath = projectPath + "\\App_GlobalResources";
                            if (!Directory.Exists(targetPath))
                            {
                                Directory.CreateDirectory(targetPath);
                            }

                            ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                            // Lists the target folder after the copy, so resource files that were
                            // already there are referenced too.
                            var resourceFiles = System.IO.Directory.GetFiles(targetPath);
                            if (IsCallFromSampleCreator)
                            {
                                foreach (var file in resourceFiles)
                                {
                                    encodeStr_filereference = _fileReference.AppGlobalResourceFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                    retStr += !retStr.Contains(encodeStr_filereference) ? (encodeStr_filereference) : "";
                                }
                            }
                            else
                            {
                                // Adds the whole folder to the project, which brings in every file
                                // it now contains.
                                wizardproject.ProjectItems.AddFromDirectory(targetPath);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // MVC-platform images are copied by product name only; nothing is added to the
                    // project and no reference is returned, which leaves retStr empty.
                    foreach (XElement xEle in productNode)
                    {
                        var images = xEle.Attribute("name").Value;
                        // Substring tests, so "TreeMap" also matches "Maps" and a name containing
                        // "Tab" matches even when it is part of a longer word.
                        if (images.Contains("Rotator") || images.Contains("Tab") || images.Contains("Menu") || images.Contains("Rating") || images.Contains("Diagram") || images.Contains("Toolbar") || images.Contains("DocIO") || images.Contains("Pdf") || images.Contains("XlsIO") || images.Contains("Maps") || images.Contains("TreeMap") || images.Contains("Dialog") || images.Contains("Ribbon"))
                        {
                            path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\" + images.ToString() : basePath + images.ToString();
                            var localPath = new Uri(path).LocalPath;
                            // Diagram images go to Content\images\<name>, Ribbon images to
                            // Content\ej, and everything else to Images\<name>; Diagram is tested
                            // first.
                            targetPath = images.Contains("Diagram") ? projectPath + "\\Content\\images\\" + images : images.Contains("Ribbon") ? projectPath + "\\Content\\ej\\" : projectPath + "\\Images\\" + images;
                            if (!Directory.Exists(targetPath))
                            {
                                Directory.CreateDirectory(targetPath);
                            }
                            ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                            if (images.Contains("DocIO") || images.Contains("Pdf") || images.Contains("XlsIO"))
                            {
                                // Document-processing data comes from the install location even in
                                // sample-creator mode, unlike the image source above.
                                string path1 = basePath + "Data\\" + images.ToString();
                                targetPath = projectPath + "\\Data\\" + images;
                                if (!Directory.Exists(targetPath))
                                {
                                    Directory.CreateDirectory(targetPath);
                                }
                                ProcessCopy(path1, targetPath + "\\", IsCallFromSampleCreator);
                            }
                        }
                    }
                }
                // Empty for the MVC platform; for classic it holds each reference once.
                return retStr;
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInContent() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }


        /// <summary>
        /// Copies per-product data files into App_Data. The classic platform handles ReportViewer
        /// and PdfViewer; MVC handles Grid, Diagram, ReportViewer, Maps, PredictiveAnalysis and
        /// Presentation. Returns the references for the sample creator.
        /// </summary>
        public string AddFilesInAppData(XElement xElement, string projectPath, ObservableCollection<Product> UserInterface, FileReference _fileReference, bool IsCallFromSampleCreator, Project wizardproject, PlatFormName platformName)
        {
            try
            {
                string path = string.Empty;
                string encodeStr_filereference = string.Empty;
                string targetPath = string.Empty;
                string str_filereference = string.Empty;
                string PathString = platformName == PlatFormName.MVCClassic ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Templates\\Images\\" : "Utilities\\Sample Creator\\ASP.NET MVC\\Templates\\Images\\";
                string basePath = GetBuildInstalledLocation() + PathString;
                List<XElement> productNode = xElement.Elements("Product").ToList();
                // The trailing backslash lets ProcessCopy copy single files into App_Data and lets
                // targetPath + name form each file path.
                targetPath = projectPath + "\\App_Data\\";
                #region Copy App_Data file for selected products
                foreach (XElement xEle in productNode)
                {
                    if (xEle.Attribute("name").Value.Contains("ReportViewer") && platformName == PlatFormName.MVCClassic)
                    {
                        GetSelectedItem("Tablix", "ReportViewer", UserInterface);
                        // In sample-creator mode the source is the single Sample.rdl file; in
                        // wizard mode it is the whole App_Data folder, but only Sample.rdl is
                        // added to the project.
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\App_Data\\Sample.rdl" : basePath + "App_Data";
                        var localPath = new Uri(path).LocalPath;
                        ProcessCopy(localPath, targetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            str_filereference = _fileReference.AppDataFile.Replace("$FileName$", "Sample.rdl").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(targetPath + "Sample.rdl");
                        }
                    }
                    if (xEle.Attribute("name").Value.Contains("PdfViewer") && platformName == PlatFormName.MVCClassic)
                    {
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\App_Data\\Barcode.pdf" : basePath + "App_Data\\Barcode.pdf";
                        var localPath = new Uri(path).LocalPath;
                        ProcessCopy(localPath, targetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            str_filereference = _fileReference.AppDataFile.Replace("$FileName$", "Barcode.pdf").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(targetPath + "Barcode.pdf");
                        }
                    }
                    // Grid is matched exactly, while ReportViewer, PdfViewer and Diagram are
                    // matched as substrings of the product name.
                    if (xEle.Attribute("name").Value.Equals("Grid") && platformName == PlatFormName.MVC)
                    {
                        //GridData Source file
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\Grid\\" : basePath + "Grid\\";
                        var localPath = new Uri(path).LocalPath;
                        // Every file in the Grid data folder is copied individually into App_Data
                        // and referenced or added under its own name.
                        var dataFiles = System.IO.Directory.GetFiles(localPath);
                        foreach (var file in dataFiles)
                        {
                            ProcessCopy(file, targetPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                str_filereference = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath + Path.GetFileName(file));
                            }
                        }
                    }
                    if (xEle.Attribute("name").Value.Contains("Diagram") && platformName == PlatFormName.MVC)
                    {
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\App_Data\\MindMap.json" : basePath + "App_Data\\MindMap.json";
                        var localPath = new Uri(path).LocalPath;
                        ProcessCopy(localPath, targetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            str_filereference = _fileReference.AppDataFile.Replace("$FileName$", "MindMap.json").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(targetPath + "MindMap.json");
                        }
                    }
                    if (xEle.Attribute("name").Value.Contains("ReportViewer") && platformName == PlatFormName.MVC)
                    {
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\App_Data\\GroupingAggregate.rdlc" : basePath + "App_Data\\GroupingAggregate.rdlc";
                        var localPath = new Uri(path).LocalPath;
                        ProcessCopy(localPath, targetPath, IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            str_filereference = _fileReference.AppDataFile.Replace("$FileName$", "GroupingAggregate.rdlc").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(targetPath + "GroupingAggregate.rdlc");
                        }
                    }
                    //App_Data Maps
                    if (xEle.Attribute("name").Value.Equals("Maps") && platformName == PlatFormName.MVC)
                    {
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\App_Data\\Maps\\" : basePath + "App_Data\\Maps\\";
                        var localPath = new Uri(path).LocalPath;
                        var dataFiles = System.IO.Directory.GetFiles(localPath);
                        foreach (var file in dataFiles)
                        {
                            ProcessCopy(file, targetPath, IsCallFromSampleCreator);
                            if (IsCallFromSampleCreator)
                            {
                                str_filereference = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                            }
                            else
                            {
                                wizardproject.ProjectItems.AddFromFile(targetPath + Path.GetFileName(file));
                            }
                        }
                    }
                    // PredictiveAnalysis and Presentation share one rule: all files in their
                    // folder go into App_Data.
                    if (platformName == PlatFormName.MVC)
                    {
                        if (xEle.Attribute("name").Value.Equals("PredictiveAnalysis") || xEle.Attribute("name").Value.Equals("Presentation"))
                        {
                            var topName = xEle.Attribute("name").Value;
                            path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\" + topName + "\\" : basePath + topName + "\\";
                            var localPath = new Uri(path).LocalPath;
                            var dataFiles = System.IO.Directory.GetFiles(localPath);
                            foreach (var file in dataFiles)
                            {
                                ProcessCopy(file, targetPath, IsCallFromSampleCreator);
                                if (IsCallFromSampleCreator)
                                {
                                    str_filereference = _fileReference.AppDataFile.Replace("$FileName$", Path.GetFileName(file)).Replace('`', '"');
                                    encodeStr_filereference += !encodeStr_filereference.Contains(str_filereference) ? (str_filereference) : "";
                                }
                                else
                                {
                                    wizardproject.ProjectItems.AddFromFile(targetPath + Path.GetFileName(file));
                                }
                            }
                        }
                    }

                }
                // Each reference appears once, in the order the products and files were processed.
                return encodeStr_filereference;
                #endregion

            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInAppData() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies the Diagram export scripts on the classic platform when DiagramExporting is among
        /// the chosen features. For OlapClient on MVC it only adds references to scripts expected
        /// to be in the project already.
        /// </summary>
        public string AddFilesInScript(XElement xElement, string projectPath, List<string> featureList, bool IsCallFromSampleCreator, FileReference _fileReference, Project wizardproject, PlatFormName platformName)
        {
            try
            {
                string path = string.Empty;
                // Despite the name, this is the project's Scripts folder; the Diagram scripts are
                // copied into its Diagram subfolder.
                string tempPath = projectPath + "\\Scripts";
                string targetPath = string.Empty;
                string encodeStr_filereference = string.Empty;
                string encodeStr_filePath = string.Empty;
                string PathString = platformName == PlatFormName.MVCClassic ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Templates\\Images\\" : "Utilities\\Sample Creator\\ASP.NET MVC\\Templates\\Images\\";
                string basePath = GetBuildInstalledLocation() + PathString;
                List<XElement> productNode = xElement.Elements("Product").ToList();
                #region Copy Scripts files for selected products
                foreach (XElement xEle in productNode)
                {
                    // Requires the exact feature name "DiagramExporting" in featureList, on the
                    // classic platform only.
                    if (xEle.Attribute("name").Value.Contains("Diagram") && featureList.Contains("DiagramExporting") && platformName == PlatFormName.MVCClassic)
                    {
                        path = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + "\\Templates\\Images\\Scripts" : basePath + "Scripts";
                        var localPath = new Uri(path + "\\Diagram").LocalPath;
                        targetPath = tempPath + "\\Diagram";
                        if (!Directory.Exists(targetPath))
                        {
                            Directory.CreateDirectory(targetPath);
                        }
                        ProcessCopy(localPath, targetPath + "\\", IsCallFromSampleCreator);
                        if (IsCallFromSampleCreator)
                        {
                            encodeStr_filePath = _fileReference.ScriptFile.Replace("$FileName$", "Diagram\\canvg.js").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(encodeStr_filePath) ? (encodeStr_filePath) : "";

                            encodeStr_filePath = _fileReference.ScriptFile.Replace("$FileName$", "\\Diagram\\ExportPrint.js").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(encodeStr_filePath) ? (encodeStr_filePath) : "";

                            encodeStr_filePath = _fileReference.ScriptFile.Replace("$FileName$", "\\Diagram\\base64.js").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(encodeStr_filePath) ? (encodeStr_filePath) : "";
                        }
                        else
                        {
                            wizardproject.ProjectItems.AddFromFile(targetPath + "\\canvg.js");
                            wizardproject.ProjectItems.AddFromFile(targetPath + "\\ExportPrint.js");
                            wizardproject.ProjectItems.AddFromFile(targetPath + "\\base64.js");
                        }
                    }
                    // Nothing is copied for OlapClient; in sample-creator mode only references to
                    // canvg.js and rgbcolor.js are returned, and wizard mode does nothing.
                    if (xEle.Attribute("name").Value.Contains("OlapClient") && platformName == PlatFormName.MVC)
                    {
                        if (IsCallFromSampleCreator)
                        {
                            encodeStr_filePath = _fileReference.ScriptFile.Replace("$FileName$", "canvg.js").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(encodeStr_filePath) ? (encodeStr_filePath) : "";

                            encodeStr_filePath = _fileReference.ScriptFile.Replace("$FileName$", "rgbcolor.js").Replace('`', '"');
                            encodeStr_filereference += !encodeStr_filereference.Contains(encodeStr_filePath) ? (encodeStr_filePath) : "";
                        }
                    }
                }
                return encodeStr_filereference;

                #endregion
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("MVCProjectWizardVM.cs - AddFilesInScripts() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies the file explorer files into the project directory.
        /// </summary>
        /// <param name="xElement"></param>
        /// <param name="projectPath"></param>
        /// <param name="platformName"></param>
        /// <param name="IsCallFromSampleCreator"></param>
        public string AddFilesToProjectDirectory(XElement xElement, string projectPath, PlatFormName platformName, bool IsCallFromSampleCreator)
        {
            // Uses the install location in both modes, so the registry key must exist even for the
            // sample creator.
            string PathString = platformName == PlatFormName.MVCClassic ? "Utilities\\Sample Creator\\ASP.NET MVC Classic\\Templates\\Images\\" : "Utilities\\Sample Creator\\ASP.NET MVC\\Templates\\Images\\";
            string basePath = GetBuildInstalledLocation() + PathString;
            List<XElement> productNode = xElement.Elements("Product").ToList();
            foreach (XElement xEle in productNode)
            {
                // Each product whose name contains "FileExplorer" copies the whole folder into the
                // project root; xcopy's /y overwrites whatever an earlier copy placed there.
                if (xEle.Attribute("name").Value.Contains("FileExplorer"))
                {
                    ProcessCopy(basePath + "FileExplorer", projectPath, IsCallFromSampleCreator);
                }
            }
            // Returns an empty string whenever it returns; exceptions are not caught here and
            // reach the caller.
            return string.Empty;
        }

        ///<summary>
        /// Get Installed location
        ///</summary>
        ///<returns></returns>
        public string GetBuildInstalledLocation()
        {
            string installedpath = string.Empty;
            RegistryKey registryKey;
            // ProgramFiles(x86) is set on 64-bit Windows, where a 32-bit vendor key lives under
            // Wow6432Node.
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
            {
                registryKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Syncfusion\\Essential Suite\\InstalledVersions\\" + Assembly.GetExecutingAssembly().GetName().Version);
            }
            else
            {
                registryKey = Registry.LocalMachine.OpenSubKey("Software\\Syncfusion\\Essential Suite\\InstalledVersions\\" + Assembly.GetExecutingAssembly().GetName().Version);
            }
            // Reads the key's default (unnamed) value. A missing key or value throws
            // NullReferenceException, which most callers catch; the value must end with a
            // separator because callers append "Utilities\..." directly.
            installedpath = registryKey.GetValue("").ToString();
            registryKey.Close();
            return installedpath;
        }
        public void ReportViewerNugetPackagesInstallation(Project wizardproject, string mvcVersion, ServiceProvider _nugetService, bool IsCallFromSampleCreator)
        {
            try
            {
                // Installs the report-viewer packages listed under
                // ProjectConfigurations/ReportViewerPackages in ProjectConfigurations.xml. Each
                // listed id is installed at its configured version from a NuGet folder under the
                // install location, in both modes.
                string xmlPath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files";
                var xDocument = XDocument.Load(xmlPath + "\\ProjectConfigurations.xml");
                var ProjectConfigurations = xDocument.Elements("ProjectConfigurations").ToList();
                var reportViewerPackages = ProjectConfigurations.Elements("ReportViewerPackages").ToList();
                // mvcVersion here is a name such as "MVC5", not the numeric field; "MVC3" and
                // "MVC4" share the MVC4 package list, and any other value uses MVC5.
                var mvcPackages = mvcVersion.Contains("MVC3") || mvcVersion.Contains("MVC4") ? reportViewerPackages.Elements("MVC4").ToList() : reportViewerPackages.Elements("MVC5").ToList();

                Dictionary<string, string> allpackages = new Dictionary<string, string>();
                foreach (XElement packages in mvcPackages.Descendants(XName.Get("package")))
                {
                    // Package ids become dictionary keys, so an id listed twice in the XML throws
                    // and the catch shows the message.
                    allpackages.Add(packages.Attribute("id").Value, packages.Attribute("version").Value);
                }
                // The NuGet installer service is obtained from Visual Studio's component model
                // through the service provider passed in, not the field of the same name.
                IComponentModel componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                IVsPackageInstaller packageInstaller = componentModel.GetService<IVsPackageInstaller>();
                FindInstalledMVCVersions _installedASPMVCLocation = new FindInstalledMVCVersions();
                // Packages come from local folders under the install location, one for MVC3/MVC4
                // and one for MVC5, chosen the same way as the package list.
                var folder = mvcVersion.Contains("MVC3") || mvcVersion.Contains("MVC4") ? GetBuildInstalledLocation() + "Utilities\\Sample Creator\\ASP.NET MVC\\Resources\\Nugets\\MVC4" : GetBuildInstalledLocation() + "Utilities\\Sample Creator\\ASP.NET MVC\\Resources\\Nugets\\MVC5";

                foreach (KeyValuePair<string, string> package in allpackages)
                {
                    // Each package is installed with its exact configured version from the bundled
                    // folder; the final false (ignoreDependencies) leaves dependency resolution on.
                    packageInstaller.InstallPackage(folder, wizardproject, package.Key, package.Value, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void NugetPackagesInstallation(Project wizardproject, string mvcVersion, ServiceProvider _nugetService, bool IsCallFromSampleCreator)
        {
            try
            {
                // Installs packages listed for the given MVC version from the local Packages
                // folder of the installed ASP.NET MVC. For each id it picks the highest version
                // among the .nupkg files there, and only ids listed in ProjectConfigurations.xml
                // are installed.
                string xmlPath = IsCallFromSampleCreator ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) : GetBuildInstalledLocation() + "Utilities\\Extensions\\ASP.NET MVC\\Resources\\Xml Files";
                var xDocument = XDocument.Load(xmlPath + "\\ProjectConfigurations.xml");
                var ProjectConfigurations = xDocument.Elements("ProjectConfigurations").ToList();
                var packagesInformation = ProjectConfigurations.Elements("Packages").ToList();
                // Packages elements are matched by exact equality on MVCVersion, unlike the
                // substring tests used to pick the folder below.
                var mvcPackages = packagesInformation.Where(packages => packages.Attribute("MVCVersion").Value.Equals(mvcVersion)).ToList();
                List<string> allpackages = new List<string>();
                foreach (var packages in mvcPackages.Descendants(XName.Get("package")))
                {
                    allpackages.Add(packages.Attribute("id").Value);
                }
                IComponentModel componentModel = (IComponentModel)_nugetService.GetService(typeof(SComponentModel));
                IVsPackageInstaller packageInstaller = componentModel.GetService<IVsPackageInstaller>();
                FindInstalledMVCVersions _installedASPMVCLocation = new FindInstalledMVCVersions();
                // MVC3 and MVC4 map to their own install folders; any other value uses the MVC5
                // folder, each with "Packages\" appended.
                var folder = mvcVersion.Contains("MVC3") ? _installedASPMVCLocation.ASPMVC3InstalledPath() + "Packages\\" : mvcVersion.Contains("MVC4") ? _installedASPMVCLocation.ASPMVC4InstalledPath() + "Packages\\" : _installedASPMVCLocation.ASPMVC5InstalledPath() + "Packages\\";
                // Only files ending in .nupkg in the top level of that folder are considered.
                String[] Allfiles = System.IO.Directory.GetFiles(folder, "*.nupkg");
                Dictionary<string, List<NupkgVersion>> keyValuePairs = new Dictionary<string, List<NupkgVersion>>();
                foreach (string file in Allfiles)
                {
                    var fileName = Path.GetFileName(file);
                    // The id is everything before the first character that is neither a letter nor
                    // a dot, minus its last character, which is expected to be the dot before the
                    // version; e.g. "Sample.Lib.2.1.0.nupkg" gives "Sample.Lib", so ids must not
                    // contain digits.
                    var strSplits = Regex.Split(fileName, "[^a-zA-Z\\.]+");
                    fileName = strSplits[0].ToString().Remove(strSplits[0].Count() - 1, 1);
                    // Splitting on runs of non-digits and non-dots leaves ".2.1.0." second from
                    // the end for "Sample.Lib.2.1.0.nupkg"; removing the first and last characters
                    // gives "2.1.0".
                    var strSplit = Regex.Split(Path.GetFileName(file), "[^0-9\\.]+");
                    var verString = strSplit[strSplit.Count() - 2].ToString().Remove(0, 1);
                    verString = verString.Remove(verString.Count() - 1, 1);
                    Version value;
                    // The parts are compared one by one, so "5.10.0" ranks above "5.2.3". A
                    // version that does not parse stays null, so it sorts last.
                    Version.TryParse(verString, out value);
                    // Files for the same id are grouped so that the highest version can be chosen
                    // once per id.
                    if (keyValuePairs.ContainsKey(fileName))
                    {
                        keyValuePairs[fileName].Add(new NupkgVersion { Version = value, StrVersion = verString });
                    }
                    else
                    {
                        List<NupkgVersion> nvs = new List<NupkgVersion>();
                        nvs.Add(new NupkgVersion { Version = value, StrVersion = verString });
                        keyValuePairs.Add(fileName, nvs);
                    }
                }
                foreach (KeyValuePair<string, List<NupkgVersion>> pair in keyValuePairs)
                {
                    string finalStr = string.Empty;
                    // Takes the entry with the highest version. StrVersion, not the parsed
                    // version, is what gets passed to the installer.
                    var nv = pair.Value.Select(x => x).OrderByDescending(p => p.Version).FirstOrDefault();
                    finalStr = nv.StrVersion;
                    // Files for ids not listed in the configuration are read but never installed.
                    if (allpackages.Contains(pair.Key))
                    {
                        // Passing the local folder as the source makes NuGet install from the
                        // files on disk. The final false (ignoreDependencies) leaves dependency
                        // resolution on.
                        packageInstaller.InstallPackage(folder, wizardproject, pair.Key, finalStr, false);
                    }

                }
                // Wizard-mode MVC3 projects additionally get Newtonsoft.Json 4.5.11 from the
                // bundled MVC4 NuGet folder; the test is exact equality with "MVC3".
                if (mvcVersion.Equals("MVC3") && !IsCallFromSampleCreator)
                {
                    var folder1 = GetBuildInstalledLocation() + "Utilities\\Sample Creator\\ASP.NET MVC\\Resources\\Nugets\\MVC4";
                    packageInstaller.InstallPackage(folder1, wizardproject, "Newtonsoft.Json", "4.5.11", false);
                }
            }
            catch (Exception ex)
            {
                if (IsCallFromSampleCreator)
                {
                    _errorLog.LogExceptionMessageToFile("ProjectWizardBase.cs - NugetPackagesInstallation() - " + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }
        private void ComboProducts(XElement product, string featurename, Product _product)
        {

            // Builds one drop-down for featurename from the product's Category elements whose
            // FeatureCommon equals it, adding each Types/Type text as an item and preselecting the
            // first. When several categories match, their items accumulate and the last category's
            // first type ends up selected; when none match, the combo has no items.
            ComboFeatures combo = new ComboFeatures();
            List<XElement> categorynode = product.Elements("Category").ToList();

            foreach (XElement _xElement in categorynode)
            {
                // Every Category of the product needs a FeatureCommon attribute; one without it
                // throws while this loop runs.
                if (_xElement.Attribute(XName.Get("FeatureCommon")).Value.ToString() == featurename)
                {
                    var categoryNode1 = _xElement.Elements("Types").ToList();
                    List<XElement> types = categoryNode1.Elements("Type").ToList();
                    foreach (var _xEle in types)
                    {
                        // Casting an XElement to string yields its full text content, children
                        // included.
                        string typescombo = (string)_xEle;
                        combo.ComboSelectedItems.Add(typescombo);
                    }
                    // The first type becomes the initial choice, so GetSelectedProductsAndFeatures
                    // counts this combo as chosen unless that first type is "Select"; a matching
                    // category with no Type elements throws here.
                    combo.SelectedItem = types[0].Value.ToString();
                }
            }
            // Text is set even when no category matched, so the combo still appears under the
            // feature's name.
            combo.Text = featurename;
            combo.Product = _product;
            _product.ComboFeatures.Add(combo);
        }
        public void SetVSStatusbarMessage(string message)
        {
            // Uses the status bar instance shared through ProjectConfig. Unfreezing first lets
            // this call take the bar; if it is still frozen afterwards by someone else, the
            // message is skipped.
            ProjectConfig.statusBarInstance.FreezeOutput(0);
            int IsFrozen;
            ProjectConfig.statusBarInstance.IsFrozen(out IsFrozen);
            // IsFrozen reports 0 when the bar is free; the text is then set and the bar frozen
            // again so other output does not overwrite it until the next call unfreezes it.
            if (IsFrozen == 0)
            {
                ProjectConfig.statusBarInstance.SetText(message);
                ProjectConfig.statusBarInstance.FreezeOutput(1);
            }
        }
    }

}
