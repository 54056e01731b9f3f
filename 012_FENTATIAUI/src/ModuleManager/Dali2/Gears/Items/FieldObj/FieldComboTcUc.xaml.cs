/*
 * Code-behind for the colour temperature combo view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public partial class FieldComboTcUc : UserControl
{
    public FieldComboTcUc()
    {
        InitializeComponent();
    }
}
