/*
 * Code-behind for the group-signals page; the constructor only loads the XAML layout.
 */
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages
{
    /// <summary>
    /// Interaction logic for GroupUc.xaml
    /// </summary>
    public partial class GroupUc : UserControl
    {
        public GroupUc()
        {
            InitializeComponent();
        }
    }
}
