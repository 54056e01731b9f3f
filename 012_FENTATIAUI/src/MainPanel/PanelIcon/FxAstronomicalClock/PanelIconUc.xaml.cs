using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxAstronomicalClock
{
    /// <summary>
    /// Logica di interazione per PanelIconUc.xaml
    /// </summary>
    public partial class PanelIconUc : UserControl
    {
        /// <summary>
        /// View for the astronomical-clock status icons; its bindings are declared in the XAML.
        /// </summary>
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
