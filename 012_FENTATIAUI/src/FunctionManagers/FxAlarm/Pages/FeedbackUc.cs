/*
 * Code-behind for the alarm feedback-signals page, which only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages {
    public partial class FeedbackUc : UserControl {
        public FeedbackUc() {
            this.InitializeComponent();
        }
    }
}
