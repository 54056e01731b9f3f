/*
 * Hosts the LoRa adapter replacement control for one module. The module id is stored on the view
 * model at construction, and on closing the log observer is removed and ProcessClose runs before
 * normal closing continues.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.Import.LoRa
{
    [ExcludeFromCodeCoverage]
    public partial class ReplaceAdapterLoRaWindow
    {
        public ReplaceAdapterLoRaWindow(int moduleLoRaId)
        {
            InitializeComponent();
            DataContext = ucReplaceAdapterLoRa.ViewModel;
            // The id is assigned after InitializeComponent, which creates the control and its view
            // model.
            ucReplaceAdapterLoRa.ViewModel.ModuleLoRaId = moduleLoRaId;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            ucReplaceAdapterLoRa.LogViewModel.RemoveObserver();
            ucReplaceAdapterLoRa.ViewModel.ProcessClose();
            base.OnClosing(e);
        }
    }
}
