namespace FENTATIA.UI.FunctionManagers.FxCarHeating.Editor;

/// <summary>
/// EditorUc.xaml 的交互逻辑
/// </summary>
public partial class EditorUc
{
    /// <summary>
    /// Code-behind holds only the constructor, so the control's bindings all come from its XAML and
    /// whatever DataContext it inherits.
    /// </summary>
    public EditorUc()
    {
        InitializeComponent();
    }
}
