/*
 * Code-behind for the feedback signals page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Pages;

public partial class FeedbackUc : UserControl
{
    public FeedbackUc()
    {
        InitializeComponent();
    }
}
