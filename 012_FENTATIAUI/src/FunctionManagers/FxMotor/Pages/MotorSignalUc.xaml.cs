using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// MotorSignalUc.xaml 的交互逻辑
    /// </summary>
    public partial class MotorSignalUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control whose constructor only loads its XAML layout, nothing
        /// else.
        /// </summary>
        public MotorSignalUc()
        {
            InitializeComponent();
        }
    }
}
