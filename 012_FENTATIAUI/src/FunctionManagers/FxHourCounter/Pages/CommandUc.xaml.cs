using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages
{
    /// <summary>
    /// Interaction logic for CommandUc.xaml
    /// </summary>
    public partial class CommandUc : UserControl
    {
        /// <summary>
        /// Command page view for the hour-counter editor; it holds no logic of its own.
        /// </summary>
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
