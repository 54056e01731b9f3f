/*
 * Code-behind for the basic editor view; the constructor only loads its XAML-defined content
 * through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;


namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorBasic;

[SuppressMessage("ReSharper", "RedundantBindingProperty")]
public partial class EditorBasicUc : UserControl
{
    public EditorBasicUc()
    {
        this.InitializeComponent();
    }
}
