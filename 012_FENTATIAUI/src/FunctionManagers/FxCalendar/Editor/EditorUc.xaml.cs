using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.BaseTrunkSignal;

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
