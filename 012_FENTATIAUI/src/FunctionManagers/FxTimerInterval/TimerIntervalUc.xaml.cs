/*
 * Code-behind for a user control; its only job is to load its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval;

public partial class TimerIntervalUc : UserControl
{
    public TimerIntervalUc()
    {
        InitializeComponent();
    }
}
