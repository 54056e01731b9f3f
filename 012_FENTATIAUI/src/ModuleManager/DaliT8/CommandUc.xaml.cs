using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    /// <summary>
    /// Interaction logic for CommandUc.xaml
    /// </summary>
    public partial class CommandUc : UserControl
    {
        /// <summary>
        /// Code-behind for the command panel; it only builds the XAML.
        /// </summary>
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
