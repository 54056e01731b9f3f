/*
 * Code-behind for the log-enable control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components.LogEnable
{
    public partial class LogUc : UserControl
    {
        public LogUc()
        {
            InitializeComponent();
        }
    }
}
