/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar;

/// <summary>
/// SmartCalendarUc.xaml 的互動邏輯
/// </summary>
public partial class SmartCalendarUc : UserControl
{
    public SmartCalendarUc()
    {
        InitializeComponent();
    }

   
}
