/*
 * Code-behind for the gateway commands panel, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.GwCmds
{
    public partial class GwCmdsUc : UserControl
    {
        public GwCmdsUc()
        {
            InitializeComponent();
        }
    }
}
