/*
 * Code-behind for the user control OptionUc, which only loads its XAML content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSwitch.Pages {
    public partial class OptionUc : UserControl {
        public OptionUc() {
            InitializeComponent();
        }
    }
}
