/*
 * Code-behind for the car heating calendar page; loads its XAML.
 */
namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

public partial class CalendarUc
{
    public CalendarUc()
    {
        InitializeComponent();
    }
}
