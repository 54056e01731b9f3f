/*
 * Code-behind for a WPF user control; its constructor only loads the XAML layout, adding no
 * behavior.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// AnalogUc.xaml 的交互逻辑
    /// </summary>
    public partial class AnalogUc : UserControl
    {
        public AnalogUc()
        {
            InitializeComponent();
        }
    }
}
