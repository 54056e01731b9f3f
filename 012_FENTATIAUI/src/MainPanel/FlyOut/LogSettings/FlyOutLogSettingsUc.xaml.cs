/*
 * Code-behind whose constructor only builds the control from its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FlyOut.LogSettings {
    public partial class FlyOutLogSettingsUc : UserControl {        
        public FlyOutLogSettingsUc() => InitializeComponent();
    }    
}
