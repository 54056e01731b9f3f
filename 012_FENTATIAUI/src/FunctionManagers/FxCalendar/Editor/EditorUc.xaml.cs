/*
 * Code-behind for the calendar editor view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.Editor;

public partial class EditorUc : UserControl
{
    #region Constructor

    public EditorUc()
    {
        InitializeComponent();
    }
    #endregion
}
