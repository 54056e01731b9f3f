/*
 * Code-behind for a WPF user control that does nothing beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Editor;

public partial class EditorUc : UserControl
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
