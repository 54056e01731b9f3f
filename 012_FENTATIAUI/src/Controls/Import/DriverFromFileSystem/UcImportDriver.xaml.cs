/*
 * Code-behind for the control that imports a driver file for a device reached by host name or IP
 * address, giving typed access to its view model.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Controls.Import.DriverFromFileSystem;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Controls.Import.DriverFromFileSystem
{
    /// <summary>
    /// Logique d'interaction pour UcImportDriver.xaml
    /// </summary>
    public partial class UcImportDriver : UserControl
    {
        public UcImportDriver()
        {
            InitializeComponent();
        }

        public ImportManagerViewModel ViewModel
        {
            // Null when DataContext is unset or holds a different type.
            get { return DataContext as ImportManagerViewModel; }
        }
    }
}
