/*
 * Code-behind for a WPF user control; it only loads the component tree defined in its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil
{
    public partial class EditorFanCoilUc : UserControl
    {
        public EditorFanCoilUc()
        {
            InitializeComponent();
        }
    }
}
