/*
 * Code-behind for the outputs page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class OutputUc : UserControl
    {
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
