/*
 * Code-behind that only loads the control's XAML content when constructed.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public partial class FieldCheckGroupUc
{
    public FieldCheckGroupUc()
    {
        InitializeComponent();
    }
}
