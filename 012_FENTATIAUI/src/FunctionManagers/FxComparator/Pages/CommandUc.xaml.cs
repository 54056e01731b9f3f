using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for CommandUc.xaml
    /// </summary>
    public partial class CommandUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in CommandUc.xaml; keep this call first.
        /// </summary>
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
