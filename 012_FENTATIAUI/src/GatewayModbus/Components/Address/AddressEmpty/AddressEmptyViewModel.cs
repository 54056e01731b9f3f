/*
 * View model with no state, backing the blank address cell.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Address.AddressEmpty
{
    public class AddressEmptyViewModel : BaseViewModel
    {
        public AddressEmptyViewModel()
        {
        }
    }
}
