/*
 * Converts dispatcher event arguments into the socket event argument types raised by
 * DispatcherClientWrapper. When an argument is not the Remote subtype that carries an endpoint,
 * the result uses IPAddress.None and port 0.
 */
using System.IO;
using System.Net;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Messages;
using static FENTATIA.Remote.Networking.SocketEventArgs;

namespace FENTATIA.Remote.Networking
{
    public static class Extensions
    {
        public static ConnectSocketEventArgs ToConnectArgs(this DispatcherConnectArgs e)
        {
            if (e is RemoteConnectArgs args)
            {
                return new ConnectSocketEventArgs(args.HostAddress, args.HostPort, System.Net.Sockets.SocketError.IsConnected);
            }
            return new ConnectSocketEventArgs(IPAddress.None, 0, System.Net.Sockets.SocketError.IsConnected);
        }

        public static ConnectSocketEventArgs ToDisconnectArgs(this DispatcherDisconnectArgs e)
        {
            if (e is RemoteDisconnectArgs args)
            {
                // Only ConnectionReset keeps its own socket code; every other disconnect reason is
                // reported as Disconnecting.
                var code = args.DisconnectReason == DispatcherClientError.ConnectionReset ? System.Net.Sockets.SocketError.ConnectionReset : System.Net.Sockets.SocketError.Disconnecting;
                return new ConnectSocketEventArgs(args.HostAddress, args.HostPort, code);
            }
            return new ConnectSocketEventArgs(IPAddress.None, 0, System.Net.Sockets.SocketError.Disconnecting);
        }

        public static ConnectSocketEventArgs ToErrorArgs(this DispatcherErrorArgs e)
        {
            if (e is RemoteErrorArgs args)
            {
                return new ConnectSocketEventArgs(args.HostAddress, args.HostPort, args.SocketErrorCode);
            }
            // Without endpoint details, the error is reported as a generic Fault.
            return new ConnectSocketEventArgs(IPAddress.None, 0, System.Net.Sockets.SocketError.Fault);
        }

        /// <summary>
        /// MessageLen is set to the full length of the received array.
        /// </summary>
        public static DataReceiveArgs ToReceivedDataArgs(this RemoteByteReceiveArgs e)
        {
            return new DataReceiveArgs(e.HostAddress, e.HostPort, e.Message, e.Message.Length);
        }

        /// <summary>
        /// Returns null when the message holds no legacy command, and the wrapper then skips
        /// raising DataReceived.
        /// </summary>
        public static DataReceiveArgs ToReceivedLegacyCmdArgs(this DispatcherDataReceiveArgs e)
        {
            var message = e.Message.GetLegacyCommand();
            if (message == null) return null;
            if (e is RemoteDataReceiveArgs args)
            {
                return new DataReceiveArgs(args.HostAddress, args.HostPort, message, message.Length);
            }

            return new DataReceiveArgs(IPAddress.None, 0, message, message.Length);
        }

        /// <summary>
        /// Copies the whole stream from position 0 whatever its current position, then restores
        /// that position, so the stream must be seekable. A null or empty stream yields null, and
        /// ReadExactly throws if fewer than Length bytes can be read.
        /// </summary>
        public static byte[] ToByteArray(this Stream s)
        {
            if (s == null || s.Length == 0) return null;
            var originalPos = s.Position;
            s.Position = 0;
            var msg = new byte[s.Length];
            s.ReadExactly(msg);
            s.Position = originalPos;
            return msg;
        }
    }
}
