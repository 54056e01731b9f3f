/*
 * Code-behind for the editor view, which only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Editor;

public partial class EditorUc : UserControl
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
