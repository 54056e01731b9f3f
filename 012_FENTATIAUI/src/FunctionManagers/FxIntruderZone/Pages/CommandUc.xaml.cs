/*
 * Code-behind for the command-signals page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
