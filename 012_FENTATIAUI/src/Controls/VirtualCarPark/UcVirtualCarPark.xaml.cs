/*
 * Reacts to selection changes in a tab control and two lists by writing values into the view model
 * taken from DataContext. Selecting the second tab asks the view model to build its unused lists.
 * Choosing an area copies its name into the editor description, refills the selected-street
 * collection with that area's streets and clears the street description. Choosing a street copies
 * its name. A small control class sets its own default style key.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    /// <summary>
    /// Interaction logic for UcVirtualCarPark.xaml
    /// </summary>
    public partial class UcVirtualCarPark
    {
        #region Properties
        /// <summary>
        /// Viewmodel of the control
        /// </summary>
        public VirtualCarParkViewModel ViewModel => DataContext as VirtualCarParkViewModel;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public UcVirtualCarPark()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tControl = sender as TabControl;
            if (tControl != null)
            {
                // SelectedIndex is zero-based, so only the second tab triggers the rebuild and
                // other tabs do nothing.
                if (tControl.SelectedIndex == 1)
                {
                    ViewModel.CreateUnusedLists();
                }
            }

        }

        private void OnProcessNewArea(DependencyObject sender, DevExpress.Xpf.Editors.ProcessNewValueEventArgs e)
        {
          
        }

        private void OnProcessNewStreet(DependencyObject sender, DevExpress.Xpf.Editors.ProcessNewValueEventArgs e)
        {
           
        }

        private void lstArea_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel.selEditorArea != null)
            {
                ViewModel.selEditorAreaDesc = ViewModel.selEditorArea.Name;
            }

            // Without a selected area the street collection keeps its previous contents.
            if (ViewModel.SelStreetViewModels!=null && ViewModel.selEditorArea != null)
            {
                // Clearing first keeps streets of an earlier area out, so an area with UId 5
                // leaves only streets whose UIdArea is 5.
                ViewModel.SelStreetViewModels.Clear();
                foreach (var street in ViewModel.StreetViewModels)
                {
                    if (street.UIdArea == ViewModel.selEditorArea.UId)
                    {
                        ViewModel.SelStreetViewModels.Add(street);
                    }
                }
                // The previously chosen street may not belong to the new area, so its description
                // is reset.
                ViewModel.selEditorStreetDesc = "";
            }
            
        }

        private void lstStreet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel.selEditorStreet != null)
            {
                ViewModel.selEditorStreetDesc = ViewModel.selEditorStreet.Name;
            }
        }

        #endregion


    }

    public class CustomWaitIndicatorUcVirtualCarPark : Control
    {
        public CustomWaitIndicatorUcVirtualCarPark()
        {
            // Makes a style keyed by this type apply to the control.
            DevExpress.Xpf.Core.DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcVirtualCarPark));
        }
    }
}
