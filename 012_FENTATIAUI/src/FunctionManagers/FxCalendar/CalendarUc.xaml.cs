namespace FENTATIA.UI.FunctionManagers.FxCalendar;

/// <summary>
/// CalendarUc.xaml 的交互逻辑
/// </summary>
public partial class CalendarUc
{
    /// <summary>
    /// Code-behind holds only the constructor, so the control's bindings all come from its XAML and
    /// whatever DataContext it inherits.
    /// </summary>
    public CalendarUc()
    {
        InitializeComponent();
    }
}
