/*
 * Code-behind for the local-calendar page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class CalendarUc : UserControl
    {
        public CalendarUc()
        {
            InitializeComponent();
        }
    }
}
