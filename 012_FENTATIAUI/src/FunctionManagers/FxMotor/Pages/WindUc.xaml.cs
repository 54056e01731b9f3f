using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// WindUc.xaml 的交互逻辑
    /// </summary>
    public partial class WindUc : UserControl
    {
        /// <summary>
        /// Code-behind for a WPF user control; its constructor only loads the XAML layout, nothing
        /// else.
        /// </summary>
        public WindUc()
        {
            InitializeComponent();
        }
    }
}
