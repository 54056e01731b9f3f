/*
 * Code-behind for the counter calendar page; the constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Pages
{
    /// <summary>
    /// Interaction logic for CalendarUc.xaml
    /// </summary>
    public partial class CalendarUc : UserControl
    {
        public CalendarUc()
        {
            InitializeComponent();
        }
    }
}
