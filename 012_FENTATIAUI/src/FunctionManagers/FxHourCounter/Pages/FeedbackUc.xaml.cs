using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages
{
    /// <summary>
    /// Interaction logic for FeedbackUc.xaml
    /// </summary>
    public partial class FeedbackUc : UserControl
    {
        /// <summary>
        /// Feedback page view for the hour-counter editor; it holds no logic of its own.
        /// </summary>
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
