/*
 * Code-behind for a WPF user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSwitch.Pages {
    public partial class CommandUc : UserControl {
        public CommandUc() {
            InitializeComponent();
        }
    }
}
