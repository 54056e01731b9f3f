/*
 * Code-behind for the push-trigger editor control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.TriggerPush
{
    /// <summary>
    /// TriggerPushUc.xaml 的互動邏輯
    /// </summary>
    public partial class TriggerPushUc : UserControl
    {
        public TriggerPushUc()
        {
            InitializeComponent();
        }
    }
}
