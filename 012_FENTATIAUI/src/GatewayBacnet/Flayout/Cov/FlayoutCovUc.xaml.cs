/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayBacnet.Flayout.Cov
{
    public partial class FlayoutCovUc : UserControl
    {
        public FlayoutCovUc()
        {
            InitializeComponent();
        }      
    }
}
