/*
 * Code-behind for the register address cell view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressRegister
{
    public partial class AddressRegisterUc : UserControl
    {
        public AddressRegisterUc()
        {
            InitializeComponent();
        }
    }
}
