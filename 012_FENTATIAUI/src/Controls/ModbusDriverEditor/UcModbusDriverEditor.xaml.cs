using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable;

namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// The driver editor: the driver list, the tree of the driver being edited with the panel of
    /// the selected element, and the driver test. Each panel's view model is handed to the
    /// editor's view model, which links it back.
    /// </summary>
    public partial class UcModbusDriverEditor : UserControl
    {
        public UcModbusDriverEditor()
        {
            InitializeComponent();

            ViewModel.ProgressBarViewModel = new UcProgressBarViewModel();
            ViewModel.PnlDriverListViewModel = ucPanelDriverList.ViewModel;
            ViewModel.PnlDriverTreeViewModel = ucPanelDriverTree.ViewModel;
            ViewModel.PnlGeneralViewModel = ucPanelGeneral.ViewModel;
            ViewModel.PnlConfigViewModel = ucPanelConfig.ViewModel;
            ViewModel.PnlGroupViewModel = ucPanelGroup.ViewModel;
            ViewModel.PnlTrendViewModel = ucPanelTrend.ViewModel;
            ViewModel.PnlTreeNewViewModel = ucPanelTreeNew.ViewModel;
            ViewModel.PnlTreeCopyViewModel = ucPanelTreeCopy.ViewModel;
            ViewModel.PnlVariableDigitalViewModel = ucPanelVariableDigital.ViewModel;

            // The variable panel links its sub-panels to the editor, so it gets the editor first.
            ViewModel.PnlVariableViewModel = new UcPanelVariableViewModel();
            ViewModel.PnlVariableViewModel.PnlVariableLimitsViewModel = ucPanelVariableLimits.ViewModel;
            ViewModel.PnlVariableViewModel.PnlVariableScaleViewModel = ucPanelVariableScale.ViewModel;
            ViewModel.PnlVariableViewModel.PnlVariableRulesViewModel = ucPanelVariableRules.ViewModel;
            ViewModel.PnlVariableViewModel.PnlVariableDigitalViewModel = ucPanelVariableDigital.ViewModel;
            ViewModel.PnlVariableViewModel.PnlVariableMultiStateViewModel = ucPanelVariableMultiState.ViewModel;

            ViewModel.PnlDriverTestViewModel = new UcPanelDriverTestViewModel();
            ViewModel.PnlDriverTestViewModel.PnlBridgeViewModel = ucPanelDriverTestBridge.ViewModel;
        }

        public UcModbusDriverEditorViewModel ViewModel => grdMain.DataContext as UcModbusDriverEditorViewModel;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ViewModel.SetupDbPath();
            ViewModel.LoadSystemElectricVariableList();
            ViewModel.LoadDriverListItemsAsync();
        }
    }
}
