/*
 * Code-behind for a WPF user control; construction only builds the layout declared in XAML,
 * nothing else.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// CalendarUc.xaml 的交互逻辑
    /// </summary>
    public partial class CalendarUc : UserControl
    {
        public CalendarUc()
        {
            InitializeComponent();
        }
    }
}
