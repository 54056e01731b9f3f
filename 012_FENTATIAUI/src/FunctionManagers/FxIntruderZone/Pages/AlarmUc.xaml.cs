/*
 * Code-behind for the alarm-signals page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class AlarmUc : UserControl
    {
        public AlarmUc()
        {
            InitializeComponent();
        }
    }
}
