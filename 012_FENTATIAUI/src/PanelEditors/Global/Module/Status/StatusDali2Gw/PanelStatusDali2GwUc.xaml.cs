/*
 * Code-behind for a status user control; the constructor only loads the layout defined in the XAML
 * through InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gw
{
    /// <summary>
    /// PanelStatusDali2GwUc.xaml 的互動邏輯
    /// </summary>
    public partial class PanelStatusDali2GwUc : UserControl
    {
        public PanelStatusDali2GwUc()
        {
            InitializeComponent();
        }
    }
}
