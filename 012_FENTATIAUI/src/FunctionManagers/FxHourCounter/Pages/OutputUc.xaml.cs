using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages
{
    /// <summary>
    /// Interaction logic for OutputUc.xaml
    /// </summary>
    public partial class OutputUc : UserControl
    {
        /// <summary>
        /// Output page view for the hour-counter editor; it holds no logic of its own.
        /// </summary>
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
