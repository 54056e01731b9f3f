/*
 * Code-behind for the filter flyout user control; its constructor only loads the XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using FENTATIA.Extensions;

namespace FENTATIA.UI.FunctionManagers.FxSequence.StepEditor.FlayoutFilter;
public partial class FlayoutFilterUc : UserControl
{
    public FlayoutFilterUc()
    {
        InitializeComponent();
    }
}
