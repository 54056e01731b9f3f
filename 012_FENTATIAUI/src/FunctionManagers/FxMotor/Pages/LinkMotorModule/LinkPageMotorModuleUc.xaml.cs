/*
 * Code-behind for a WPF user control whose constructor only loads the XAML layout; the class adds
 * no behavior.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkMotorModule
{
    /// <summary>
    /// LinkPageMotorModuleUc.xaml 的交互逻辑
    /// </summary>
    public partial class LinkPageMotorModuleUc : UserControl
    {
        public LinkPageMotorModuleUc()
        {
            InitializeComponent();
        }
    }
}
