/*
 * Code-behind for the car heating feedback page; loads its XAML.
 */
namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

public partial class FeedbackUc
{
    public FeedbackUc()
    {
        InitializeComponent();
    }
}
