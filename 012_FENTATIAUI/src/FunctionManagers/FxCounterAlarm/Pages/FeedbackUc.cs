/*
 * Code-behind for a user control; it just loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Pages {
    public partial class FeedbackUc : UserControl {
        public FeedbackUc() {
            InitializeComponent();
        }
    }
}
