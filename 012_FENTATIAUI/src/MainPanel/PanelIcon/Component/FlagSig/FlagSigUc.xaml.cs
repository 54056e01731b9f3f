/*
 * Code-behind for the FlagSig view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.FlagSig
{
    public partial class FlagSigUc : UserControl
    {
        public FlagSigUc()
        {
            this.InitializeComponent();
        }
    }
}
