/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm;

public partial class AlarmUc:UserControl
{
    public AlarmUc()
    {
        InitializeComponent();
    }
    
}
