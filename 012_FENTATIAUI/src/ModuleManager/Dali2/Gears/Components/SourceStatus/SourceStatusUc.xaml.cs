/*
 * Code-behind for the SourceStatus view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.SourceStatus;

public partial class SourceStatusUc : UserControl
{
    public SourceStatusUc()
    {
        InitializeComponent();
    }
}
