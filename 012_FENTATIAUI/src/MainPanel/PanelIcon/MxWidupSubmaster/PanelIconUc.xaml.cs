/*
 * Code-behind for the MxWidupSubmaster panel icon control; its constructor only loads the XAML.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.MxWidupSubmaster
{
    public partial class PanelIconUc
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}
