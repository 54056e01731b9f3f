namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

/// <summary>
/// OutputUc.xaml 的交互逻辑
/// </summary>
public partial class OutputUc
{
    /// <summary>
    /// Code-behind holds only the constructor, so the control's bindings all come from its XAML and
    /// whatever DataContext it inherits.
    /// </summary>
    public OutputUc()
    {
        InitializeComponent();
    }
}
