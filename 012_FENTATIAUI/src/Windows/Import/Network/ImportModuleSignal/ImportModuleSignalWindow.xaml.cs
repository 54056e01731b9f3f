using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.Import.Network.ImportModuleSignal
{
    [ExcludeFromCodeCoverage]
    public partial class ImportModuleSignalWindow
    {
        public ImportModuleSignalWindow()
        {
            InitializeComponent();
            DataContext = ucImportModuleSignal.ViewModel;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Detaches the log view model from the log source so a closed window stops receiving
            // log entries.
            ucImportModuleSignal.LogViewModel.RemoveObserver();
            base.OnClosing(e);
        }
    }
}
