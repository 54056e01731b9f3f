using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DiscoveryManager
{
    public partial class UcDiscoveryManager : UserControl
    {
        public UcDiscoveryManager()
        {
            InitializeComponent();
        }

        public DiscoveryManagerViewModel ViewModel => grdMain.DataContext as DiscoveryManagerViewModel;
    }
}
