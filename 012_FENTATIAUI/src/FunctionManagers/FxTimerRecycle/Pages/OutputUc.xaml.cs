/*
 * Code-behind for the output signals page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Pages;

public partial class OutputUc : UserControl
{
    public OutputUc()
    {
        InitializeComponent();
    }
}
