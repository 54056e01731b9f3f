/*
 * Code-behind for the timer-delay output page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay.Pages
{
    public partial class OutputUc : UserControl
    {
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
