using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DiscoveryManager
{
    /// <summary>
    /// The controller discovery view: the network to search, the family filter, the devices found
    /// and the connect or import of the chosen one.
    /// </summary>
    public partial class UcDiscoveryManager : UserControl
    {
        public UcDiscoveryManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not a DiscoveryManagerViewModel.
        /// </summary>
        public DiscoveryManagerViewModel ViewModel => DataContext as DiscoveryManagerViewModel;
    }
}
