/*
 * Code-behind for the wizard step where the user builds the list of named locations. Each location
 * pairs a custom name with an element family. The constructor loads the families once, without
 * Summary and sorted by name, into DicLoc, which feeds the combo box. Picking a family copies its
 * name into the text box, and Add appends a DefinedLocation to the view model's DicDefinedLoc
 * collection with a new KeyIndex. Remove deletes the entry whose KeyIndex matches the list
 * selection. The event handlers keep the Add and Remove buttons enabled only when there is
 * something to add or remove. TextConverter turns a family value into image file info for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    public partial class Step70_DefineLocation : WizardStepPage
    {
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        public TemplateProjectSettingsViewModel ViewModel => IWizardViewModel as TemplateProjectSettingsViewModel;

        /// <summary>
        /// Maps each selectable element family to its display name. It is replaced in the
        /// constructor by the sorted result of GetLocationBySelectedNode, and serves both as the
        /// combo box source and as the lookup for the default custom name.
        /// </summary>
        private readonly Dictionary<ElementFamilies, string> DicLoc = new Dictionary<ElementFamilies, string>();


        public Step70_DefineLocation() : base()
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = new BaseStringKey(@"Define location");

            IsCollapsable = false;
            LocalizeComponent();

            // Built once per page instance, so the family list is not reloaded when the step is
            // shown again.
            DicLoc = GetLocationBySelectedNode();
        }

        protected override void OnBeforeShow()
        {
            lstboxDefinedLocation.ItemsSource = ViewModel.DicDefinedLoc;
            cmbLocFamilies.ItemsSource = DicLoc;
            grdMain.DataContext = ViewModel;

            // Preselecting UserDefined raises SelectionChanged when it matches an item, which
            // fills the custom name box and sets the Add button state before the user does
            // anything.
            cmbLocFamilies.SelectedValue = ElementFamilies.UserDefined;
        }

        protected override void OnBeforeHide()
        {
            lstboxDefinedLocation.ItemsSource = null;
            cmbLocFamilies.ItemsSource = null;
            grdMain.DataContext = null;
        }

        private void LocalizeComponent()
        {
            UIStepName = UILabels.DefineLocations.ToLocalizationKey();
            btnAddLocation.Content = UILabels.Add.Localize();
            btnRemoveLocation.Content = UILabels.Remove.Localize();
            lblDefineNewLocation.Content = UILabels.DefineNewLocation.Localize();
            lblDefinedLocationList.Content = UILabels.DefinedLocationList.Localize();

        }

        /// <summary>
        /// Get location by Seleteced node
        /// </summary>
        /// <returns></returns>
        private Dictionary<ElementFamilies, string> GetLocationBySelectedNode()
        {
            Dictionary<ElementFamilies, string> locations = DataSourceHelper.GetLocations();
            // Summary is removed so it cannot be offered as a location family.
            locations.Remove(ElementFamilies.Summary);

            var kvpList = locations.ToList();
            // now sort them by value
            kvpList.Sort((pair1, pair2) => string.Compare(pair1.Value, pair2.Value, StringComparison.Ordinal));


            Dictionary<ElementFamilies, string> ret = new Dictionary<ElementFamilies, string>();
            
            // Inserting the pairs in sorted order into a fresh dictionary gives a combo box
            // listing that follows that order when enumerated.
            foreach (var pair in kvpList)
            {
                 ret.Add(pair.Key, pair.Value);
            }

            return ret;

        }

        #region Event

        /// <summary>
        /// Handles the SelectionChanged event of the cmbLocFamilies control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void cmbLocFamilies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            if (cb != null && cb.SelectedValue != null)
            {
                // SelectedValue is converted through its string form into an ElementFamilies
                // value, so the family's display name can be looked up in DicLoc.
                ElementFamilies lef = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(cb.SelectedValue.ToString());
                if (DicLoc.ContainsKey(lef))
                {
                    // Setting Text raises tbiCustomName_TextChanged synchronously; the check below
                    // runs afterwards, so this handler decides the final Add button state.
                    tbiCustomName.Text = DicLoc[lef];
                }
            }

            // Add is disabled only when the name is empty and nothing is selected; with a
            // selection, Add stays enabled even if the family had no name to copy.
            if (string.IsNullOrEmpty(tbiCustomName.Text) && cmbLocFamilies.SelectedIndex == -1)
            {
                btnAddLocation.IsEnabled = false;
            }
            else
            {
                btnAddLocation.IsEnabled = true;
            }
        }

        private void btnAddLocation_Click(object sender, RoutedEventArgs e)
        {
            DefinedLocation clasDefLoc = new DefinedLocation();
            
            clasDefLoc.CustomName = tbiCustomName.Text;
            // Reads the family from the combo box's current selection, which this handler expects
            // to be set.
            clasDefLoc.ElementFam = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(cmbLocFamilies.SelectedValue.ToString());
            // Starts from 1 and takes the largest existing KeyIndex, then adds one. An empty list
            // gives 2, and existing keys 2 and 5 give 6, so the new key is unique among the
            // current entries even after gaps left by removals.
            int idIndex = 1;
            foreach (var defined in ViewModel.DicDefinedLoc)
            {
                if (defined.KeyIndex > idIndex)
                {
                    //Add 1 to keep unique because we there's a possibility to delete on
                    idIndex = defined.KeyIndex;
                }
            }
            clasDefLoc.KeyIndex =  idIndex+1;
            ViewModel.DicDefinedLoc.Add(clasDefLoc);
        }

        private void btnRemoveLocation_Click(object sender, RoutedEventArgs e)
        {
            var selectedItem = lstboxDefinedLocation.SelectedItem;        
            if (selectedItem != null)
            {
                var clasItem = selectedItem as DefinedLocation;
                if (clasItem != null)
                {
                    // Matches by KeyIndex instead of by reference, and removes only the first
                    // entry with that key.
                    var clasDefLoc = ViewModel.DicDefinedLoc.FirstOrDefault(s => s.KeyIndex == clasItem.KeyIndex);
                    if (clasDefLoc != null)
                    {
                        ViewModel.DicDefinedLoc.Remove(clasDefLoc);
                    }
                }
            }
        }

        private void tbiCustomName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(tbiCustomName.Text) || cmbLocFamilies.SelectedIndex == -1)
            {
                btnAddLocation.IsEnabled = false;
            }
            else
            {
                btnAddLocation.IsEnabled = true;
            }
        }

        /// <summary>
        /// This handler, MouseUp and LostFocus apply the same rule: Remove is enabled exactly when
        /// the list has a selected item.
        /// </summary>
        private void lstboxDefinedLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
            }
            else
            {
                btnRemoveLocation.IsEnabled = false;
            }
        }

        private void lstboxDefinedLocation_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
            }
            else
            {
                btnRemoveLocation.IsEnabled = false;
            }
        }

        private void lstboxDefinedLocation_LostFocus(object sender, RoutedEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
            }
            else
            {
                btnRemoveLocation.IsEnabled = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// One-way converter from an element family value to its image file info. Null input yields
    /// null.
    /// </summary>
    public class TextConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The value is converted through its string form into ElementFamilies before the
                // image lookup.
                return ImageLoaderHelper.GetImageFileInfo(FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(value.ToString()), false);
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
