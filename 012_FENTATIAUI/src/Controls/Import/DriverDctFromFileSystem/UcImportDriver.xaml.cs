/*
 * Code-behind for the DCT driver import control, giving typed access to the view model held in its
 * DataContext.
 */
using System.Windows.Controls;
using FENTATIA.UI.Controls.Import.DriverDctFromFileSystem;

namespace FENTATIA.UI.Controls.Import.DriverDctFromFileSystem
{
    /// <summary>
    /// Logique d'interaction pour UcImportDriver.xaml
    /// </summary>
    public partial class UcImportDriver
    {
        public UcImportDriver()
        {
            InitializeComponent();
        }

        public ImportManagerViewModel ViewModel
        {
            // Null when DataContext is unset or holds another type.
            get { return DataContext as ImportManagerViewModel; }
        }
    }
}
