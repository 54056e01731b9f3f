/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8.Components.GroupCheck
{
    public partial class GroupCheckUc : UserControl
    {
        public GroupCheckUc()
        {
            InitializeComponent();
        }
    }
}
