/*
 * Code-behind whose constructor only loads the control's XAML through InitializeComponent.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxComparator
{
    public partial class PanelIconUc
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
