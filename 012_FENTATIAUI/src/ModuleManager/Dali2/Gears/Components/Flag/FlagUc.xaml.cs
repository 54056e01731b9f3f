/*
 * Code-behind for the Flag view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.Flag;

public partial class FlagUc : UserControl
{
    public FlagUc()
    {
        InitializeComponent();
    }
}
