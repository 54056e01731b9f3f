/*
 * Code-behind for the server panel; ViewModel reads GridMain's DataContext and returns null when
 * it is not a UcPanelServerViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelServer
{
    public partial class UcPanelServer : UserControl
    {
        public UcPanelServer()
        {
            InitializeComponent();
            
        }

        public UcPanelServerViewModel ViewModel => GridMain.DataContext as UcPanelServerViewModel;
    }
}
