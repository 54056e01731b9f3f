/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Ip
{
    public partial class IpUc : UserControl
    {
        public IpUc()
        {
            InitializeComponent();
        }
    }
}
