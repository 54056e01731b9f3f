/*
 * Code-behind for the timer recycle manager view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle;

public partial class TimerRecycleUc : UserControl
{
    public TimerRecycleUc()
    {
        InitializeComponent();
    }
}
