/*
 * Code-behind for the command-signals page; the constructor only loads the XAML layout.
 */
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages
{
    /// <summary>
    /// Interaction logic for CommandUc.xaml
    /// </summary>
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
