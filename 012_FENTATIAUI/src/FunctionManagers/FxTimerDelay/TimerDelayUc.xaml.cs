/*
 * Code-behind for the timer-delay manager control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay
{
    public partial class TimerDelayUc : UserControl
    {
        public TimerDelayUc()
        {
            InitializeComponent();
        }
    }
}
