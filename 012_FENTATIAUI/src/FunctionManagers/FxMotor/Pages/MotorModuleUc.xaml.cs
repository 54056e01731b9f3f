using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// MotorModuleUc.xaml 的交互逻辑
    /// </summary>
    public partial class MotorModuleUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control; its constructor only builds the XAML-declared
        /// layout, adding no logic.
        /// </summary>
        public MotorModuleUc()
        {
            InitializeComponent();
        }
    }
}
