using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for FeedbackUc.xaml
    /// </summary>
    public partial class FeedbackUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in FeedbackUc.xaml; keep this call first.
        /// </summary>
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
