/*
 * Code-behind that sets the given GearStdRow as data context, then loads the XAML.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.GearStd;

public partial class GearStdUc : IGearUc
{
    public GearStdUc(GearStdRow vm)
    {
        DataContext = vm;
        InitializeComponent();
    }
}
