using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxCarHeating
{
    /// <summary>
    /// Logica di interazione per PanelIconUc.xaml
    /// </summary>
    public partial class PanelIconUc : UserControl
    {
        /// <summary>
        /// View for the heating-control status icons; its bindings are declared in the XAML.
        /// </summary>
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
