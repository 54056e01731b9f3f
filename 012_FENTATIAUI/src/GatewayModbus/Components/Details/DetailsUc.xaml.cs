/*
 * Code-behind for a WPF user control whose constructor just loads the XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Details
{
    public partial class DetailsUc : UserControl
    {
        public DetailsUc()
        {
            InitializeComponent();
        }
    }
}
