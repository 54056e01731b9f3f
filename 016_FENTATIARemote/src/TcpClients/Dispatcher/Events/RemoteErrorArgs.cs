using System;
using System.Net;
using System.Net.Sockets;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events;

public class RemoteErrorArgs : DispatcherErrorArgs, IRemoteEventArgs
{
    public IPAddress HostAddress { get; private set; }

    public int HostPort { get; private set; }

    public SocketError SocketErrorCode { get; private set; }

    /// <summary>
    /// Also keeps the socket error code when the exception is a SocketException.
    /// </summary>
    public RemoteErrorArgs(IPAddress ipAddress, int port, Exception e)
        : base(e)
    {
        HostAddress = ipAddress;
        HostPort = port;
        SocketErrorCode = ExtractSocketError(e);
    }

    // example message:
    // A connection attempt failed because the connected party did not properly respond after a period of time,
    // or established connection failed because connected host has failed to respond
    // [SocketErrorCode: TimedOut]
    // Exception: System.Net.Sockets.SocketException, ErrorCode: 10060

    protected static SocketError ExtractSocketError(Exception e)
    {
        // Non-socket exceptions map to Success, so Success here means "no socket code" rather than
        // "no error".
        SocketException socketException = e as SocketException;
        if (socketException != null)
        {
            return socketException.SocketErrorCode;
        }

        return SocketError.Success;
    }
}
