/*
 * Hosts the driver import control. The closing handler cancels the close while the view model
 * reports IsWorking, so the window stays open until the import finishes.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.Import.DriverFromIpOrHostname
{
    [ExcludeFromCodeCoverage]
    public partial class ImportManagerWindow
    {
        public ImportManagerWindow()
        {
            InitializeComponent();
            DataContext = UcImportDriver.ViewModel;
        }

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = UcImportDriver.ViewModel.IsWorking;
        }
    }
}
