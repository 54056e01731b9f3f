/*
 * Code-behind for the command signals page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Pages;

public partial class CommandUc : UserControl
{
    public CommandUc()
    {
        InitializeComponent();
    }
}
