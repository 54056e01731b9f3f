/*
 * Code-behind for the auxiliary editor view; its constructor only builds the XAML-defined content
 * through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary;

[SuppressMessage("ReSharper", "RedundantBindingProperty")]
public partial class EditorAuxiliaryUc : UserControl
{
    public EditorAuxiliaryUc()
    {
        this.InitializeComponent();
    }
}
