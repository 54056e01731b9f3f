/*
 * Code-behind for a user control that only builds its XAML visual tree.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls
{
    public partial class TestButtonNotification : UserControl
    {
        public TestButtonNotification()
        {
            InitializeComponent();
        }
    }
}
