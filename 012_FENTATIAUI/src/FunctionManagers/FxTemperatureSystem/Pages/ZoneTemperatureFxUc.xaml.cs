/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages
{
    public partial class ZoneTemperatureFxUc : UserControl
    {
        public ZoneTemperatureFxUc()
        {
            InitializeComponent();
        }
    }
}
