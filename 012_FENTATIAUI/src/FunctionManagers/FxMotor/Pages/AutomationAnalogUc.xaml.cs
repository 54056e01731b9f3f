/*
 * Code-behind for a WPF user control whose constructor just loads its XAML-defined layout and adds
 * no logic.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// AutomationAnalogUc.xaml 的交互逻辑
    /// </summary>
    public partial class AutomationAnalogUc : UserControl
    {
        public AutomationAnalogUc()
        {
            InitializeComponent();
        }
    }
}
