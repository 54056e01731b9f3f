/*
 * WPF user control code-behind whose constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Http
{
    public partial class HttpUc : UserControl
    {
        public HttpUc()
        {
            InitializeComponent();
        }
    }
}
