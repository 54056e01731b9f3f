/*
 * Code-behind for a WPF user control; it only loads the component tree defined in its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil.FanCoil
{
    public partial class FanCoilUc : UserControl
    {
        public FanCoilUc()
        {
            InitializeComponent();
        }
    }
}
