/*
 * Code-behind for the feedback-signals page; the constructor only loads the XAML layout and adds
 * no behaviour of its own.
 */
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages
{
    /// <summary>
    /// Interaction logic for FeedbackUc.xaml
    /// </summary>
    public partial class FeedbackUc : UserControl
    {
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
