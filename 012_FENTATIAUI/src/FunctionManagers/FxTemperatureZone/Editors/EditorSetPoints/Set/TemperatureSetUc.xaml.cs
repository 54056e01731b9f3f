namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints.Set;

/// <summary>
/// Interaction logic for TemperatureSetUc.xaml
/// </summary>
public partial class TemperatureSetUc
{
    /// <summary>
    /// Code-behind for the set-point control. It only loads the XAML.
    /// </summary>
    public TemperatureSetUc()
    {
        InitializeComponent();

    }
}
