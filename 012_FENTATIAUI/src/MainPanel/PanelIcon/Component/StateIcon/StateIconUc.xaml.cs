/*
 * Code-behind for the StateIcon view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.StateIcon
{
    public partial class StateIconUc : UserControl
    {
        public StateIconUc()
        {
            InitializeComponent();
        }
    }
}
