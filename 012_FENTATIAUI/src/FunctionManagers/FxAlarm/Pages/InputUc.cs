/*
 * Code-behind for the alarm input-signals page, which only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages {
    public partial class InputUc : UserControl {
        public InputUc() {
            this.InitializeComponent();
        }
    }
}
