using System;
using System.Net.Sockets;
using Org.BouncyCastle.Tls;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

internal static class ConnectorExtensions
{
    public static bool CheckConnectionStillActive(this Socket socket)
    {
        try
        {
            // A zero-wait read poll that is readable but peeks zero bytes means the peer closed
            // gracefully; Peek leaves any real data in the buffer.
            if (socket.Poll(0, SelectMode.SelectRead) && (socket.Receive(new byte[1], SocketFlags.Peek) == 0))
            {
                // Disconnected during the process.
                return false;
            }
        }
        catch (SocketException) // e.g. connection reset by peer, only triggers when an incoming packet is available
        {
            return false;
        }
        catch (ObjectDisposedException)
        {
            // occurs i.e. when connection has been closed with "socket.Close" local

            // Client disconnected locally
            return false;
        }

        // No pending data, or data still waiting, both count as alive.
        return true;
    }
}
