/*
 * Code-behind for the alarm local-calendar page, which only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages {
    public partial class CalendarUc : UserControl {
        public CalendarUc() {
            this.InitializeComponent();
        }
    }
}
