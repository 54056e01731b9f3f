/*
 * Code-behind for the calendar command page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Pages;

public partial class CommandUc : UserControl
{
    public CommandUc()
    {
        InitializeComponent();
    }
}
