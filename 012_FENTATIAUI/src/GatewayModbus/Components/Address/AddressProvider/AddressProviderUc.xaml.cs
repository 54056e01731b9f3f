/*
 * Code-behind for the provider address cell view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressProvider
{
    public partial class AddressProviderUc : UserControl
    {
        public AddressProviderUc()
        {
            InitializeComponent();
        }
    }
}
