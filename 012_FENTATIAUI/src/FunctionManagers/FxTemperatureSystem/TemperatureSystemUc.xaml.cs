/*
 * Code-behind for the temperature system WPF user control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem
{
    public partial class TemperatureSystemUc : UserControl
    {
        public TemperatureSystemUc()
        {
            InitializeComponent();
        }
    }
}
