/*
 * Code-behind for the state editor control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.State
{
    /// <summary>
    /// StateUc.xaml 的互動邏輯
    /// </summary>
    public partial class StateUc : UserControl
    {
        public StateUc()
        {
            InitializeComponent();
        }
    }
}
