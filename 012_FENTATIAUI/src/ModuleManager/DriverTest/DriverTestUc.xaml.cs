/*
 * Code-behind that reaches its view model through DataContext and registers itself on it. When the
 * master-detail grid loads, the control passes itself to the view model and expands the first
 * master row if any rows are visible. Dragging the panel splitter resizes the settings panel
 * through the view model.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ModuleWarnings = FENTATIA.Localization.Keys.Compile.ModuleWarnings;

namespace FENTATIA.UI.ModuleManager.DriverTest
{
    /// <summary>
    /// Interaction logic for DriverTestUc.xaml
    /// </summary>
    public partial class DriverTestUc : UserControl
    {
        public DriverTestUc() {
            InitializeComponent();
        }

        public DriverTestViewModel GetViewModel() {
            return ViewModel;
        }

        private DriverTestViewModel ViewModel => DataContext as DriverTestViewModel;

        private void OnPanelSplitterDragDelta(object sender, DragDeltaEventArgs e) {
            if (ViewModel != null) {
                // The width shrinks as the splitter moves right and is kept between 250 and 1000,
                // e.g. width 300 dragged right by 50 gives 250.
                ViewModel.PanelSettingsWidth = Math.Clamp(ViewModel.PanelSettingsWidth - e.HorizontalChange, 250, 1000);
            }
        }

        internal void SetViewModelUserControl() {
            // Requires DataContext to already be a DriverTestViewModel; otherwise ViewModel is
            // null here.
            ViewModel._driverTestUc = this;
        }

        internal void OpenFirstRowDetail() {
            if (MasterDetailGridControl != null && MasterDetailGridControl.VisibleRowCount > 0) {
                MasterDetailGridControl.ExpandMasterRow(0);
            }
        }

        private void MasterDetailGridControl_Loaded(object sender, RoutedEventArgs e) {
            SetViewModelUserControl();

            if (sender is DevExpress.Xpf.Grid.GridControl g && g.VisibleRowCount > 0) {
                g.ExpandMasterRow(0);
            }

        }

        private void TextEdit_Validate(object sender, DevExpress.Xpf.Editors.ValidationEventArgs e) {
            // Null or empty input fails as a warning with the empty-address message; any other
            // value is left valid.
            if (e.Value == null || e.Value.ToString().Length == 0) {
                e.IsValid = false;
                e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning;
                e.ErrorContent = ModuleWarnings.TcpIpAddressCannotBeAnEmptyString;
                return;
            }
        }
    }
}
