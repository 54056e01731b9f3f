/*
 * Code-behind for the alarm command-signals page, which only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages {
    public partial class CommandUc : UserControl {
        public CommandUc() {
            this.InitializeComponent();
        }
    }
}
