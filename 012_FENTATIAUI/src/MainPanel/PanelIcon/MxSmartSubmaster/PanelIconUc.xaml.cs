/*
 * Code-behind for a WPF user control; the constructor loads its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.MxSmartSubmaster
{
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
