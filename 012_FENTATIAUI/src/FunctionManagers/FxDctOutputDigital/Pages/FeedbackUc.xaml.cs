/*
 * Code-behind of the feedback signals page; its constructor only loads the XAML layout.
 */
namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    public partial class FeedbackUc : System.Windows.Controls.UserControl
    {
        public FeedbackUc()
        {
            this.InitializeComponent();
        }
    }
}
