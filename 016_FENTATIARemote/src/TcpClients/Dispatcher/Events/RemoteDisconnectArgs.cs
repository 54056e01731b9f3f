/*
 * Disconnect event data with the remote address and port, so handlers still know which host
 * dropped after the socket is gone.
 */
using System.Net;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class RemoteDisconnectArgs : DispatcherDisconnectArgs, IRemoteEventArgs
{
    public IPAddress HostAddress { get; private set; }

    public int HostPort { get; private set; }

    public RemoteDisconnectArgs(IPAddress ipAddress, int port, DispatcherClientError disconnectReason)
        : base(disconnectReason)
    {
        HostAddress = ipAddress;
        HostPort = port;
    }
}
