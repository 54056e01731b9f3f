/*
 * Code-behind for the recycle-timer editor control; it only loads its XAML markup.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.Editor;

public partial class EditorUc : UserControl
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
