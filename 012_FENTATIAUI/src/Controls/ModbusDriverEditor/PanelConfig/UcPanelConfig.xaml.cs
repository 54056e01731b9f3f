/*
 * Code-behind for the configuration panel that exposes the view model held in grdMain's
 * DataContext, or null if it is another type.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelConfig
{
    public partial class UcPanelConfig : UserControl
    {
        public UcPanelConfig()
        {
            InitializeComponent();
        }

        public UcPanelConfigViewModel ViewModel => grdMain.DataContext as UcPanelConfigViewModel;
    }
}
