/*
 * Code-behind whose constructor only builds the control from its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FlyOut.SignalsDbInfo {
    public partial class FlyOutSignalsDbInfoUc : UserControl {
        public FlyOutSignalsDbInfoUc() => InitializeComponent();
    }
}
