using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// OptionUc.xaml 的交互逻辑
    /// </summary>
    public partial class OptionUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control; the constructor only loads the XAML layout.
        /// </summary>
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
