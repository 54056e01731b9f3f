/*
 * Code-behind for the state-trigger editor control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.TriggerState
{
    /// <summary>
    /// TriggerStateUc.xaml 的互動邏輯
    /// </summary>
    public partial class TriggerStateUc : UserControl
    {
        public TriggerStateUc()
        {
            InitializeComponent();
        }
    }
}
