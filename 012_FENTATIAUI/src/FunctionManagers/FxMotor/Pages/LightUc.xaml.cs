/*
 * Code-behind for a WPF user control; the constructor only loads its XAML layout, nothing more.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Pages
{
    /// <summary>
    /// LightUc.xaml 的交互逻辑
    /// </summary>
    public partial class LightUc : UserControl
    {
        public LightUc()
        {
            InitializeComponent();
        }
    }
}
