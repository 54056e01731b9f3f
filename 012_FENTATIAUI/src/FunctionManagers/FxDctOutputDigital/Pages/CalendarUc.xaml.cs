/*
 * Code-behind of the calendar page; its constructor only loads the XAML layout.
 */
namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    public partial class CalendarUc : System.Windows.Controls.UserControl
    {
        public CalendarUc()
        {
            this.InitializeComponent();
        }
    }
}
