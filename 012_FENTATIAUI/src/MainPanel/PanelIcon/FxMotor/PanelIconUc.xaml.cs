/*
 * Code-behind whose constructor only loads the control's XAML-defined content.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxMotor
{
    public partial class PanelIconUc
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
