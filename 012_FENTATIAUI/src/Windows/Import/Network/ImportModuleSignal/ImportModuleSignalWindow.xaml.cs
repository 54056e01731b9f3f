/*
 * Hosts the network module signal import control. The window closes itself when the view model's
 * IsDone turns true, and on closing it removes the log view model from log notifications.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.UI.Controls.Import.Network;

namespace FENTATIA.UI.Windows.Import.Network.ImportModuleSignal
{
    [ExcludeFromCodeCoverage]
    public partial class ImportModuleSignalWindow
    {
        public ImportModuleSignalWindow()
        {
            InitializeComponent();
            DataContext = ucImportModuleSignal.ViewModel;
            // Cancel and Close end with IsDone, which closes the window.
            ucImportModuleSignal.ViewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(ImportModuleSignalViewModel.IsDone) && ucImportModuleSignal.ViewModel.IsDone) Close(); };
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            ucImportModuleSignal.LogViewModel.RemoveObserver();
            base.OnClosing(e);
        }
    }
}
