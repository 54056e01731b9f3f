/*
 * Code-behind for the calendar options page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Pages;

public partial class OptionUc : UserControl
{
    public OptionUc()
    {
        InitializeComponent();
    }
}
