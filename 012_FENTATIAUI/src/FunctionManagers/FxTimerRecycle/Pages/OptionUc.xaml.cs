/*
 * Code-behind for the options page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Pages;

public partial class OptionUc : UserControl
{
    public OptionUc()
    {
        InitializeComponent();
    }
}
