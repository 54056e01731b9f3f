/*
 * Code-behind for the stress-light page; its constructor only loads the XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages
{
    public partial class StressLightUc : UserControl
    {
        public StressLightUc()
        {
            InitializeComponent();
        }
    }
}
