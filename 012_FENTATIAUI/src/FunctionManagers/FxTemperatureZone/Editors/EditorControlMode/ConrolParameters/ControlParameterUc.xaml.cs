/*
 * Code-behind for the control-parameter view; its constructor only builds the XAML-defined content
 * through InitializeComponent and has no other logic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.LayoutControl;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode.ConrolParameters;

[SuppressMessage("ReSharper", "RedundantBindingProperty")]
public partial class ControlParameterUc : UserControl
{
    public ControlParameterUc()
    {
        this.InitializeComponent();
    }
}
