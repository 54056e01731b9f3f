/*
 * Code-behind for a user control that only initializes its XAML and exposes its DataContext as the
 * import view model.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Import.DriverFromIpOrHostname
{
    /// <summary>
    /// Interaction logic for UcImportDriver.xaml
    /// </summary>
    public partial class UcImportDriver : UserControl
    {
        public UcImportDriver()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when DataContext is unset or holds another type, because it uses an as
        /// cast.
        /// </summary>
        public ImportManagerViewModel ViewModel
        {
            get
            {
                return DataContext as ImportManagerViewModel;
            }
        }
    }
}
