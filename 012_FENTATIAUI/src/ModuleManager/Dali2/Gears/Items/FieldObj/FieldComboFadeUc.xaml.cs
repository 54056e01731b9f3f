/*
 * Code-behind for the fade combo view; it only loads the XAML layout.
 */
using System.Windows.Controls;
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public partial class FieldComboFadeUc : UserControl
{
    public FieldComboFadeUc()
    {
        InitializeComponent();
    }
}
