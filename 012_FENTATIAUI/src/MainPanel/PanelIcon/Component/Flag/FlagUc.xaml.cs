/*
 * Code-behind for the Flag view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.Flag
{
    public partial class FlagUc : UserControl
    {
        public FlagUc()
        {
            this.InitializeComponent();
        }
    }
}
