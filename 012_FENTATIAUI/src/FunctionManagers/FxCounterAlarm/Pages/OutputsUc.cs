/*
 * WPF user control; the code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class OutputsUc : UserControl {
        public OutputsUc() {
            InitializeComponent();
        }
    }
}
