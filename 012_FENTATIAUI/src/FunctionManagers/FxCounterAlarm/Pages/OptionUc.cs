/*
 * User control code-behind that does nothing beyond loading its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class OptionUc : UserControl {
        public OptionUc() {
            InitializeComponent();
        }
    }
}
