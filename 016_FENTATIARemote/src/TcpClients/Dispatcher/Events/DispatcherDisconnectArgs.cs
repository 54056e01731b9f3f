/*
 * Disconnect event data: the base constructor fixes the state to Disconnected, and the reason is
 * stored alongside it.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class DispatcherDisconnectArgs : DispatcherConnectArgs
{
    public DispatcherClientError DisconnectReason { get; private set; }

    public DispatcherDisconnectArgs(DispatcherClientError disconnectReason)
        : base(DispatcherClientState.Disconnected)
    {
        DisconnectReason = disconnectReason;
    }
}
