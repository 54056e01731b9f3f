/*
 * Code-behind for the car heating WPF user control; InitializeComponent loads its XAML markup.
 */
namespace FENTATIA.UI.FunctionManagers.FxCarHeating;

public partial class CarHeatingUc
{
    public CarHeatingUc()
    {
        InitializeComponent();
    }
}
