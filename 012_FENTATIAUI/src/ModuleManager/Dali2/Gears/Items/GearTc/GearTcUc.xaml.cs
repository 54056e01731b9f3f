/*
 * Code-behind that sets the given GearTcRow as data context, then loads the XAML.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearTc;

public partial class GearTcUc : IGearUc
{
    public GearTcUc(GearTcRow vm)
    {
        DataContext = vm;
        InitializeComponent();
    }
}
