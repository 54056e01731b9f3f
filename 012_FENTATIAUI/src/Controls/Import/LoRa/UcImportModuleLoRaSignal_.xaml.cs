/*
 * Code-behind of the import control that, after InitializeComponent, passes the embedded log
 * control's view model to the import view model, which must already be set as the DataContext.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Import.LoRa
{
    public partial class UcImportModuleLoRaSignal : UserControl
    {
        public UcImportModuleLoRaSignal()
        {
            InitializeComponent();
            ViewModel.LogViewModel = LogViewModel;
        }

        public ImportModuleLoRaSignalViewModel ViewModel => (DataContext as ImportModuleLoRaSignalViewModel);

        public LogControl.UcImportModuleLoRaSignalLogViewModel LogViewModel => UcLogView.ViewModel;
    }
}
