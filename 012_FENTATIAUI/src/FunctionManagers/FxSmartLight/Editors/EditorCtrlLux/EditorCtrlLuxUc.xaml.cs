using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCtrlLux;

/// <summary>
/// Logique d'interaction pour EditorCtrlLuxUc.xaml
/// </summary>
public partial class EditorCtrlLuxUc : UserControl
{
    /// <summary>
    /// Has no bound data or logic; the markup declares an empty control.
    /// </summary>
    public EditorCtrlLuxUc()
    {
        this.InitializeComponent();
    }
}
