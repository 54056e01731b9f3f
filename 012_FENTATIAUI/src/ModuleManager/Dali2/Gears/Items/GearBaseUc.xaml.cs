/*
 * Code-behind that only loads the control's XAML content when constructed.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

public partial class GearBaseUc
{
    public GearBaseUc()
    {
        InitializeComponent();
    }
}
