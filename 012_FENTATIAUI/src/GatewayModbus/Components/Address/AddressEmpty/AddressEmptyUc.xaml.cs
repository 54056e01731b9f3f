/*
 * Code-behind for the blank address cell view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressEmpty
{
    public partial class AddressEmptyUc : UserControl
    {
        public AddressEmptyUc()
        {
            InitializeComponent();
        }
    }
}
