/*
 * Code-behind for a WPF user control that only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxMath
{
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
