/*
 * Code-behind of the input signals page; its constructor only loads the XAML layout.
 */
namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    public partial class InputUc : System.Windows.Controls.UserControl
    {
        public InputUc()
        {
            this.InitializeComponent();
        }
    }
}
