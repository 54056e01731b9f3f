/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML layout; it
 * holds no logic or state.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Filter
{
    public partial class FlayoutFilterUc : UserControl
    {
        public FlayoutFilterUc()
        {
            InitializeComponent();
        }      
    }
}
