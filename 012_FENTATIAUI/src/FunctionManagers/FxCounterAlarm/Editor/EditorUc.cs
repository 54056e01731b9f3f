/*
 * WPF user control code-behind that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Editor {
    public partial class EditorUc : UserControl {
        public EditorUc() {
            InitializeComponent();
        }
    }
}
