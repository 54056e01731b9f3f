/*
 * Code-behind for the DiagStatus view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.DiagStatus;

public partial class DiagStatusUc : UserControl
{
    public DiagStatusUc()
    {
        InitializeComponent();
    }
}
