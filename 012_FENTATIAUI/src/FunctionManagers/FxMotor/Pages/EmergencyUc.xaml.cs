/*
 * Code-behind for a WPF user control; its only work is loading the XAML layout in the constructor.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// EmergencyUc.xaml 的交互逻辑
    /// </summary>
    public partial class EmergencyUc : UserControl
    {
        public EmergencyUc()
        {
            InitializeComponent();
        }
    }
}
