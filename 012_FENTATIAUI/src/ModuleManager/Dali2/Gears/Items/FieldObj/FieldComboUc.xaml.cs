/*
 * Code-behind for the numeric combo view; it only loads the XAML layout.
 */
using System.Windows.Controls;
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public partial class FieldComboUc : UserControl
{
    public FieldComboUc()
    {
        InitializeComponent();
    }
}
