/*
 * Exposes the gateway view model through one accessor and no other members.
 */
namespace FENTATIA.UI.GatewayModbus
{
    public interface IGatewayModbus
    {
        GatewayModbusViewModel GetViewModelBase();
    }
}
