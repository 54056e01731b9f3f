/*
 * Wizard page where the user builds a list of named locations, each tied to an element family. A
 * combo box lists the families from the data source, except cables, sorted by display name.
 * Picking a family copies its default name into the name box. Adding stores a DefinedLocation in
 * the wizard view model's DicDefinedLoc with a new KeyIndex, and removing deletes the entry whose
 * KeyIndex matches the selected list item. Bindings are attached on show and released on hide, and
 * the Add and Remove buttons are enabled or disabled by the selection and text handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    /// <summary>
    ///     Interaction logic for Step70_DefineLocation.xaml
    /// </summary>
    public partial class Step70_DefineLocation : WizardStepPage
    {
        /// <summary>
        /// Family-to-default-name lookup, built once in the constructor and used as the combo box
        /// source.
        /// </summary>
        private Dictionary<ElementFamilies, string> DicLoc = new Dictionary<ElementFamilies, string>();

        public Step70_DefineLocation()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            UIStepName = new BaseStringKey("Define location");
            IsCollapsable = false;
            LocalizeComponent();

            DicLoc = GetLocationBySelectedNode();
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        public CurrentProjectSettingsViewModel ViewModel => IWizardViewModel as CurrentProjectSettingsViewModel;

        #region Overrides
        /// <summary>
        /// Binds the list, combo box and grid to the current view model each time the page is
        /// shown, then preselects Zones.
        /// </summary>
        protected override void OnBeforeShow()
        {
            lstboxDefinedLocation.ItemsSource = ViewModel.DicDefinedLoc;
            cmbLocFamilies.ItemsSource = DicLoc;
            grdMain.DataContext = ViewModel;

            cmbLocFamilies.SelectedValue = ElementFamilies.Zones;

        }

        /// <summary>
        /// Clears every binding set in OnBeforeShow, so the hidden page holds no reference to the
        /// view model's collection.
        /// </summary>
        protected override void OnBeforeHide()
        {
            lstboxDefinedLocation.ItemsSource = null;
            cmbLocFamilies.ItemsSource = null;
            grdMain.DataContext = null;
        }
        #endregion

        #region Localization
        private void LocalizeComponent()
        {

            UIStepName = UILabels.DefineLocations.ToLocalizationKey();
            btnAddLocation.Content = UILabels.Add.Localize();
            btnRemoveLocation.Content = UILabels.Remove.Localize();
            lblDefineNewLocation.Content = UILabels.DefineNewLocation.Localize();
            lblDefinedLocationList.Content = UILabels.DefinedLocationList.Localize();

        }

        #endregion

        /// <summary>
        /// Copies the locations into a list, sorts it by display name with an ordinal comparison
        /// and adds the pairs to a new dictionary in that order.
        /// </summary>
        private Dictionary<ElementFamilies, string> GetLocationBySelectedNode()
        {
            var locations = Model.Helpers.DataSourceHelper.GetLocations();

            // Cables is left out, so it never appears as a choice.
            locations.Remove(ElementFamilies.Cables);
   
            var list = locations.ToList();
            list.Sort((pair1, pair2) => string.Compare(pair1.Value, pair2.Value, StringComparison.Ordinal));

            Dictionary<ElementFamilies, string> myDic = new Dictionary<ElementFamilies, string>();

            foreach (KeyValuePair<ElementFamilies, string> pair in list)
            {
                myDic.Add(pair.Key, pair.Value);
            }

            return myDic;
        }

        /// <summary>
        /// Parses the selected family back to the enum and fills the name box with that family's
        /// default name.
        /// </summary>
        private void cmbLocFamilies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null && combo.SelectedValue != null)
            {
                var key = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(combo.SelectedValue.ToString());

                if (DicLoc.ContainsKey(key))
                {
                    tbiCustomName.Text = DicLoc[key];
                }
            }

            // Add stays disabled only when the name is empty and nothing is selected.
            if (string.IsNullOrEmpty(tbiCustomName.Text) && cmbLocFamilies.SelectedIndex == -1)
            {
                btnAddLocation.IsEnabled = false;
                return;
            }

            btnAddLocation.IsEnabled = true;
        }

        /// <summary>
        /// Builds a location from the name box and the selected family. The button is enabled only
        /// when a family is selected.
        /// </summary>
        private void btnAddLocation_Click(object sender, RoutedEventArgs e)
        {
            DefinedLocation loc = new DefinedLocation();
            loc.CustomName = tbiCustomName.Text;
            loc.ElementFam = FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(cmbLocFamilies.SelectedValue.ToString());
            // The new KeyIndex is one more than the largest existing index, with 1 as the floor.
            // For indices 1, 4 and 2 the result is 5, and for an empty list it is 2.
            int i = 1;
            foreach (DefinedLocation dloc in ViewModel.DicDefinedLoc)
            {
                if ((dloc).KeyIndex > i)
                {
                    i = dloc.KeyIndex;
                }
            }
            loc.KeyIndex = i + 1;
            ViewModel.DicDefinedLoc.Add(loc);
        }

        private void btnRemoveLocation_Click(object sender, RoutedEventArgs e)
        {
            object item = lstboxDefinedLocation.SelectedItem;
            if (item != null)
            {
                var clasItem = item as DefinedLocation;
                if (clasItem != null)
                {
                    // Finds the entry by KeyIndex, not by reference, so the first entry with that
                    // index is removed.
                    DefinedLocation remLoc = ViewModel.DicDefinedLoc.FirstOrDefault(s => s.KeyIndex == clasItem.KeyIndex);
                    if (remLoc != null)
                        ViewModel.DicDefinedLoc.Remove(remLoc);
                }
            }
        }

        /// <summary>
        /// Add is enabled only when there is both a name and a selected family.
        /// </summary>
        private void tbiCustomName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(tbiCustomName.Text) || cmbLocFamilies.SelectedIndex == -1)
            {
                btnAddLocation.IsEnabled = false;
                return;
            }

            btnAddLocation.IsEnabled = true;
        }

        /// <summary>
        /// The same check runs on selection change, mouse up and lost focus: Remove is enabled only
        /// while a list item is selected.
        /// </summary>
        private void lstboxDefinedLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
                return;
            }

            btnRemoveLocation.IsEnabled = false;
        }

        private void lstboxDefinedLocation_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
                return;
            }

            btnRemoveLocation.IsEnabled = false;
        }

        private void lstboxDefinedLocation_LostFocus(object sender, RoutedEventArgs e)
        {
            if (lstboxDefinedLocation.SelectedIndex >= 0)
            {
                btnRemoveLocation.IsEnabled = true;
                return;
            }

            btnRemoveLocation.IsEnabled = false;
        }
    }

    /// <summary>
    /// Turns an element-family value into the image file info for that family. A null value returns
    /// null.
    /// </summary>
    public class TextConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                return ImageLoaderHelper.GetImageFileInfo(FENTATIA.DataAccess.PlantDbManager.Common.Utils.ConvertToEnum<ElementFamilies>(value.ToString()), false);

            return value?.ToString();
        }

        /// <summary>
        /// One-way only: converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
