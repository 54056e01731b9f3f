using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// OutputUc.xaml 的交互逻辑
    /// </summary>
    public partial class OutputUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control whose constructor only builds its XAML layout,
        /// without logic.
        /// </summary>
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
