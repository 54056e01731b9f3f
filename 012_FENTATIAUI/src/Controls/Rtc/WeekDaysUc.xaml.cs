using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Rtc
{
    /// <summary>
    /// Lógica de interacción para WeekDaysUc.xaml
    /// </summary>
    public partial class WeekDaysUc : UserControl
    {
        /// <summary>
        /// The DataContext and bindings come from the XAML.
        /// </summary>
        public WeekDaysUc()
        {
            InitializeComponent();
        }
    }
}
