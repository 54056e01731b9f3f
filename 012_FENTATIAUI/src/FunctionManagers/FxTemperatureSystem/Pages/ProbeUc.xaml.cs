/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages
{
    public partial class ProbeUc : UserControl
    {
        public ProbeUc()
        {
            InitializeComponent();
        }
    }
}
