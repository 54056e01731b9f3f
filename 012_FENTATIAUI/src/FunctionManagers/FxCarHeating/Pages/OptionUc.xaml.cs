/*
 * Code-behind for the car heating options page; loads its XAML.
 */
namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

public partial class OptionUc
{
    public OptionUc()
    {
        InitializeComponent();
    }
}
