/*
 * Code-behind of the command signals page; its constructor only loads the XAML layout.
 */
namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    public partial class CommandUc : System.Windows.Controls.UserControl
    {
        public CommandUc()
        {
            this.InitializeComponent();
        }
    }
}
