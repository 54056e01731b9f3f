/*
 * Code-behind for a WPF user control whose constructor only builds the XAML-declared layout,
 * adding no behavior.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// FeedbackUc.xaml 的交互逻辑
    /// </summary>
    public partial class FeedbackUc : UserControl
    {
        public FeedbackUc()
        {
            InitializeComponent();
        }
    }
}
