/*
 * Hosts the ModBus import manager control. The window closes itself once the view model's IsDone
 * becomes true, and it refuses to close while IsWorking is true. A second constructor also passes
 * a device's info to the view model.
 */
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
            DataContext = UcImportManager.ViewModel;
            // Save and Cancel end with IsDone, which closes the window.
            UcImportManager.ViewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(UcImportManager.ViewModel.IsDone) && UcImportManager.ViewModel.IsDone) Close(); };
        }

        /// <summary>
        /// Chaining to this() sets the DataContext and the IsDone subscription before InfoDevice is
        /// assigned.
        /// </summary>
        public ImportManagerWindow(Model.Management.Common.Device.InfoDevice infoDevice)
            : this()
        {
            UcImportManager.ViewModel.InfoDevice = infoDevice;
        }

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = UcImportManager.ViewModel.IsWorking;
        }
    }
}
