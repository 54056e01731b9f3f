/*
 * Code-behind for the driver list. It copies the view model's selected row into the
 * MeterDriverSelectedItem dependency property so bindings on the control can read it, and forwards
 * button, double-click and filter events to the view model. The view model is read from grdMain's
 * DataContext. That context must already hold a UcDriverPanelListViewModel when
 * InitializeComponent returns, or the subscription in the constructor fails.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList
{
    public partial class UcPanelDriverList : UserControl
    {
        #region MeterDriverSelectedItem

        /// <summary>
        /// Registered under the CLR property's name rather than the field's name, so bindings refer
        /// to MeterDriverSelectedItem.
        /// </summary>
        public static readonly DependencyProperty SelectedMeterDriverItemProperty =
            DependencyProperty.Register(
                "MeterDriverSelectedItem", typeof(RowDriverViewModel), typeof(UcPanelDriverList),
                new PropertyMetadata(null));

        public RowDriverViewModel MeterDriverSelectedItem
        {
            get => (RowDriverViewModel) GetValue(SelectedMeterDriverItemProperty);
            set => SetValue(SelectedMeterDriverItemProperty, value);
        }

        #endregion

        public UcPanelDriverList()
        {
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        public UcDriverPanelListViewModel ViewModel => grdMain.DataContext as UcDriverPanelListViewModel;

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selection changes are copied. The flow runs one way, from the view model to the
            // control, since nothing here pushes the property back.
            if (e.PropertyName == nameof(UcDriverPanelListViewModel.MeterDriverSelectedItem))
            {
                MeterDriverSelectedItem = ViewModel.MeterDriverSelectedItem;
            }
        }

        private void OnNewDriverClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OnNewDriverEvent();
        }

        private void OnImportFilesClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OnImportFiles();
        }

        private void OnExportFileClick(object sender, RoutedEventArgs e)
        {
            ViewModel.OnExportFile();
        }

        private void OnDriverListDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel.EditDriverItem();
        }

        private void OnFilterOpened(object sender, RoutedEventArgs e)
        {
            // Moves keyboard focus to the search box as soon as the filter opens.
            SearchField.Focus();
        }
    }
}
