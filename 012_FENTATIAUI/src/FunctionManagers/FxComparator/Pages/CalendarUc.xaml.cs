using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for CalendarUc.xaml
    /// </summary>
    public partial class CalendarUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in CalendarUc.xaml; keep this call first.
        /// </summary>
        public CalendarUc()
        {
            InitializeComponent();
        }
    }
}
