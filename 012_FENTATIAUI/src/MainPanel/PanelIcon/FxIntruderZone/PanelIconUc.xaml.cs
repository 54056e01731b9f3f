/*
 * Code-behind for a second user control; its constructor only loads the XAML markup for its
 * content.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxIntruderZone
{
    using System.Windows.Controls;

    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            this.InitializeComponent();
        }
    }
}
