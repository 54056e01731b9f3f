using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.Import.ModBus
{
    [ExcludeFromCodeCoverage]
    public partial class ImportManagerWindow
    {
        public ImportManagerWindow()
        {
            InitializeComponent();
            // The window binds to the control's view model, so both share one state object.
            DataContext = UcImportManager.ViewModel;
        }

        public ImportManagerWindow(Model.Management.Common.Device.InfoDevice infoDevice)
            : this()
        {
            // Runs after the parameterless constructor, so the view model already exists and is
            // the DataContext.
            UcImportManager.ViewModel.InfoDevice = infoDevice;
        }

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = UcImportManager.ViewModel.IsWorking;
        }
    }
}
