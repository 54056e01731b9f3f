using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.LinkPage.FlayoutFilter;

/// <summary>
/// Interaction logic for FlayoutFilterUc.xaml
/// </summary>
public partial class FlayoutFilterUc : UserControl
{
    /// <summary>
    /// The filter panel has no logic of its own; the constructor only loads its empty XAML.
    /// </summary>
    public FlayoutFilterUc()
    {
        this.InitializeComponent();
    }
}
