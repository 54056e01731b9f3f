/*
 * Caches the remote address and port of a connected socket so connectors can report them in event
 * args without touching the socket. Until a successful UpdateFrom, or after one with a null or
 * non-IP endpoint, it holds IPAddress.Any and port 0.
 */
using System.Net;
using System.Net.Sockets;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal class CachedHostInfo
{
    public static class BeforeConnectionValues
    {
        public const int HostPort = 0; // any port for listener
        public static readonly IPAddress HostAddress = IPAddress.Any; // any network interface for listener
    }

    public IPEndPoint HostEndPoint { get; private set; } = null;

    public IPAddress HostAddress { get; private set; } = BeforeConnectionValues.HostAddress;

    public int HostPort { get; private set; } = BeforeConnectionValues.HostPort;

    public string HostDescription
    {
        get
        {
            // IPAddress has no == overload, so this is a reference check. It matches because both
            // the default and the UpdateFrom fallback use the same static IPAddress.Any instance.
            if (HostAddress == BeforeConnectionValues.HostAddress)
            {
                return string.Empty;
            }

            return $"{HostAddress}:{HostPort}";
        }
    }

    public void UpdateFrom(TcpClient tcpClient)
    {
        UpdateFrom(tcpClient?.Client);
    }

    public void UpdateFrom(Socket socket)
    {
        HostEndPoint = socket?.RemoteEndPoint as IPEndPoint;
        HostAddress = HostEndPoint?.Address ?? BeforeConnectionValues.HostAddress;
        HostPort = HostEndPoint?.Port ?? 0;
    }
}
