/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxIntruderMain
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
