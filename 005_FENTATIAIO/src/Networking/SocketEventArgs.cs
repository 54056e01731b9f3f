/*
 * Event argument classes for socket activity. ConnectSocketEventArgs carries the remote address,
 * the port and a SocketError result. The send and receive subclasses add byte counts or a payload
 * and always set the result to SocketError.Success.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace FENTATIA.IO.Networking
{
    public class SocketEventArgs
    {
        public class ConnectSocketEventArgs : EventArgs
        {
            public IPAddress IpAddress;
            public int Port;
            /// <summary>
            /// For connect events built by Extensions this is IsConnected. For disconnects it is
            /// ConnectionReset or Disconnecting, and for errors it is the dispatcher's code or
            /// Fault.
            /// </summary>
            public SocketError result;

            public ConnectSocketEventArgs(IPAddress ip, int port, SocketError r)
            {
                IpAddress = ip;
                Port = port;
                result = r;
            }
        }

        public class DataSendArgs : ConnectSocketEventArgs
        {
            /// <summary>
            /// SentBytes against TotalBytes lets a receiver tell a partial send from a complete
            /// one.
            /// </summary>
            public int SentBytes;
            public int TotalBytes;

            public DataSendArgs(IPAddress ip, int port, int sent, int total)
                : base(ip, port, SocketError.Success)
            {
                SentBytes = sent;
                TotalBytes = total;
            }
        }

        public class DataReceiveArgs : ConnectSocketEventArgs
        {
            public byte[] Message;
            /// <summary>
            /// Callers set this separately from the array. The Extensions methods always pass the
            /// array's own length.
            /// </summary>
            public int MessageLen;

            public DataReceiveArgs(IPAddress ip, int port, byte[] buf, int numbytes)
                : base(ip, port, SocketError.Success)
            {
                Message = buf;
                MessageLen = numbytes;
            }
        }
    }
}
