/*
 * Code-behind whose constructor only builds the control from its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.About {
    public partial class AboutUc : UserControl {
        public AboutUc() => InitializeComponent();
    }
}
