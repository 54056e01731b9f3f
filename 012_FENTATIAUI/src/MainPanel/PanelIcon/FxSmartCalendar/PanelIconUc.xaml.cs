/*
 * Code-behind for the smart calendar panel icon view; it only loads its XAML layout.
 */
using DevExpress.Xpf.Core;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSmartCalendar
{
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
