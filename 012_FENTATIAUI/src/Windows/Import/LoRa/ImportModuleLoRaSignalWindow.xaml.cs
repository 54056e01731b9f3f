/*
 * Hosts the LoRa module signal import control. On closing it detaches the log view model from log
 * notifications and lets the import view model run ProcessClose, then continues normal closing.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.Import.LoRa
{
    [ExcludeFromCodeCoverage]
    public partial class ImportModuleLoRaSignalWindow
    {
        public ImportModuleLoRaSignalWindow()
        {
            InitializeComponent();
            DataContext = ucImportModuleLoRaSignal.ViewModel;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            ucImportModuleLoRaSignal.LogViewModel.RemoveObserver();
            ucImportModuleLoRaSignal.ViewModel.ProcessClose();
            base.OnClosing(e);
        }
    }
}
