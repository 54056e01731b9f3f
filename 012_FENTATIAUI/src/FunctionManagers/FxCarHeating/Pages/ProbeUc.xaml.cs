namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Pages;

/// <summary>
/// ProbeUc.xaml 的交互逻辑
/// </summary>
public partial class ProbeUc
{
    /// <summary>
    /// Code-behind holds only the constructor, so the control's bindings all come from its XAML and
    /// whatever DataContext it inherits.
    /// </summary>
    public ProbeUc()
    {
        InitializeComponent();
    }
}
