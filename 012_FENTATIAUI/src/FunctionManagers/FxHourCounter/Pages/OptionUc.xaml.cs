using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc : UserControl
    {
        /// <summary>
        /// Options page view for the hour-counter editor; it holds no logic of its own.
        /// </summary>
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
