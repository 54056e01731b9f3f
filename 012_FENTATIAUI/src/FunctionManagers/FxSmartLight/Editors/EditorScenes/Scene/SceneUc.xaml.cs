/*
 * Code-behind that only builds this control from its XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorScenes.Scene;

public partial class SceneUc : UserControl
{
    public SceneUc() => InitializeComponent();
}
