/*
 * Code-behind that only loads this panel's XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.Feedback
{
    public partial class FeedbackUc : UserControl
    {
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
