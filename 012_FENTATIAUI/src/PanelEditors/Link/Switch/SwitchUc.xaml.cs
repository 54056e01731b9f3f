/*
 * Code-behind for the switch editor control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.Switch
{
    /// <summary>
    /// SwitchUc.xaml 的互動邏輯
    /// </summary>
    public partial class SwitchUc : UserControl
    {
        public SwitchUc()
        {
            InitializeComponent();
        }
    }
}
