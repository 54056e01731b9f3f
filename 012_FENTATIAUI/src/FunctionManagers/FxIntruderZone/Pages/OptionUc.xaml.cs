/*
 * Code-behind for the options page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class OptionUc : UserControl
    {
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
