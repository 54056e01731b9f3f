/*
 * Raw-bytes receive event data with the sender's cached address and port. It stands apart from
 * both the JSON receive args and EventArgs.
 */
using System.Net;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class RemoteByteReceiveArgs : IRemoteEventArgs
{
    public IPAddress HostAddress { get; private set; }

    public int HostPort { get; private set; }

    public byte[] Message { get; private set; }

    public RemoteByteReceiveArgs(IPAddress ipAddress, int port, byte[] msg)
    {
        HostAddress = ipAddress;
        HostPort = port;
        Message = msg;
    }
}
