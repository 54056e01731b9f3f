/*
 * Code-behind for a user control; it only loads its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval.Pages;

public partial class OutputUc : UserControl
{
    public OutputUc()
    {
        InitializeComponent();
    }
}
