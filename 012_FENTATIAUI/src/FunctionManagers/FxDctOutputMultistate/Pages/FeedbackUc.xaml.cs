/*
 * WPF code-behind for the feedback page; its constructor loads the page's XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Pages
{
    public partial class FeedbackUc : UserControl
    {
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
