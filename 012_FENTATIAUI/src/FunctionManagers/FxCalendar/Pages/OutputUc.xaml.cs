/*
 * Code-behind for the calendar output page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Pages;

public partial class OutputUc : UserControl
{
    public OutputUc()
    {
        InitializeComponent();
    }
}
