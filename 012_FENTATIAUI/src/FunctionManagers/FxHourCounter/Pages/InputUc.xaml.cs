using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages
{
    /// <summary>
    /// Interaction logic for InputUc.xaml
    /// </summary>
    public partial class InputUc : UserControl
    {
        /// <summary>
        /// Input page view for the hour-counter editor; it holds no logic of its own.
        /// </summary>
        public InputUc()
        {
            InitializeComponent();
        }
    }
}
