/*
 * Connect event data stamped with the remote address and port. These read IPAddress.Any and 0 when
 * the connector cached no connection.
 */
using System.Net;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class RemoteConnectArgs : DispatcherConnectArgs, IRemoteEventArgs
{
    public IPAddress HostAddress { get; private set; }

    public int HostPort { get; private set; }

    public RemoteConnectArgs(IPAddress ipAddress, int port, DispatcherClientState state)
        : base(state)
    {
        HostAddress = ipAddress;
        HostPort = port;
    }
}
