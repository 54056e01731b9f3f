/*
 * Code-behind for a WPF user control; the constructor just loads the control's XAML markup and
 * adds nothing else.
 */
using FENTATIA.UI.MainPanel.PanelIcon;
using System.Windows.Controls;
using System.Windows;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxTimerRecycle
{
    /// <summary>
    /// Interaktionslogik für PanelIconUc.xaml
    /// </summary>
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
