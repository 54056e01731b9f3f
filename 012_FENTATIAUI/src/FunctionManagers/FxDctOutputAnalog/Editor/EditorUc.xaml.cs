/*
 * Code-behind for the editor control; the constructor only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Editor;

public partial class EditorUc : UserControl
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
