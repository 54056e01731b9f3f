/*
 * Code-behind for the driver tree panel, giving typed access to the view model bound on grdMain.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree
{
    public partial class UcPanelDriverTree : UserControl
    {
        public UcPanelDriverTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when grdMain has no DataContext yet or holds another type.
        /// </summary>
        public UcPanelDriverTreeViewModel ViewModel => grdMain.DataContext as UcPanelDriverTreeViewModel;
    }
}
