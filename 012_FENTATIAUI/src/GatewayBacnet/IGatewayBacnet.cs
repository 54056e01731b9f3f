/*
 * Gives callers the gateway view model through one accessor, its only member.
 */
namespace FENTATIA.UI.GatewayBacnet
{
    public interface IGatewayBacnet
    {
        GatewayBacnetViewModel GetViewModelBase();
    }
}
