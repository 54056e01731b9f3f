/*
 * JSON-message receive event data stamped with the remote address and port that the connector had
 * cached when it built the args.
 */
using System.Net;
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class RemoteDataReceiveArgs : DispatcherDataReceiveArgs, IRemoteEventArgs
{
    public IPAddress HostAddress { get; private set; }

    public int HostPort { get; private set; }

    public RemoteDataReceiveArgs(IPAddress ipAddress, int port, IMessage msg)
        : base(msg)
    {
        HostAddress = ipAddress;
        HostPort = port;
    }
}
