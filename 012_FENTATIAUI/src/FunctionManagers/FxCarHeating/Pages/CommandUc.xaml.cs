/*
 * Code-behind for the car heating command page; loads its XAML.
 */
namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

public partial class CommandUc
{
    public CommandUc()
    {
        InitializeComponent();
    }
}
