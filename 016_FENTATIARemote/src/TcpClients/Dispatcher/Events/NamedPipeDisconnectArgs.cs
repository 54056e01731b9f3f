/*
 * Disconnect event data tagged with the pipe client's name. The state is Disconnected through the
 * base class.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

internal class NamedPipeDisconnectArgs : DispatcherDisconnectArgs, INamedPipeEventArgs
{
    public string ClientName { get; private set; }

    public NamedPipeDisconnectArgs(string clientName, DispatcherClientError disconnectReason)
        : base(disconnectReason)
    {
        ClientName = clientName;
    }
}
