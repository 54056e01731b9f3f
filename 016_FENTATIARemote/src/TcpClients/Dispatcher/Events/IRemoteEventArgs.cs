/*
 * Event-argument contract exposing the remote host's IP address and port.
 */
using System.Net;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Events
{
    interface IRemoteEventArgs
    {
        IPAddress HostAddress { get; }
        int HostPort { get; }
    }
}
