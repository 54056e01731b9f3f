/*
 * WPF user control code-behind that only initializes its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class InputUc : UserControl {
        public InputUc() {
            InitializeComponent();
        }
    }
}
