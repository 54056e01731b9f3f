/*
 * Code-behind for a WPF user control whose constructor only loads the XAML layout, with no logic.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// CommandUc.xaml 的交互逻辑
    /// </summary>
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
