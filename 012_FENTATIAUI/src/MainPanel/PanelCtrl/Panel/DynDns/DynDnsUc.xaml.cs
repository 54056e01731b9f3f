/*
 * Code-behind for a WPF user control whose constructor only loads the content defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.DynDns
{
    public partial class DynDnsUc : UserControl
    {
        public DynDnsUc()
        {
            InitializeComponent();
        } 
    }
}
