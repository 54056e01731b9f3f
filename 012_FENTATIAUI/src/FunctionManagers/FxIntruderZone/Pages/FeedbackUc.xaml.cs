/*
 * Code-behind for the feedback-signals page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class FeedbackUc : UserControl
    {
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
