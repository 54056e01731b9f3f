/*
 * Code-behind for a WPF user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class CalendarUc : UserControl {
        public CalendarUc() {
            InitializeComponent();
        }
    }
}
