using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// TemperatureUc.xaml 的交互逻辑
    /// </summary>
    public partial class TemperatureUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control whose constructor only loads its XAML-declared
        /// layout, adding no behavior.
        /// </summary>
        public TemperatureUc()
        {
            InitializeComponent();
        }
    }
}
