using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// RainUc.xaml 的交互逻辑
    /// </summary>
    public partial class RainUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control; construction only loads the XAML layout, nothing
        /// more.
        /// </summary>
        public RainUc()
        {
            InitializeComponent();
        }
    }
}
