/*
 * WPF user control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class CommandUc : UserControl {
        public CommandUc() {
            InitializeComponent();
        }
    }
}
