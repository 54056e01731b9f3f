/*
 * Groups the socket event argument types. ConnectSocketEventArgs holds the remote endpoint and a
 * SocketError, and the send and receive variants add byte counts while always reporting
 * SocketError.Success.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace FENTATIA.Remote.Networking
{
    public class SocketEventArgs
    {
        public class ConnectSocketEventArgs : EventArgs
        {
            public IPAddress IpAddress;
            public int Port;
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
            public int SentBytes;
            public int TotalBytes;

            public DataSendArgs(IPAddress ip, int port, int sent, int total) 
                : base(ip, port, SocketError.Success)
            {
                SentBytes = sent;
                TotalBytes = total;
            }
        }

        /// <summary>
        /// MessageLen is stored apart from the array, so it can differ from Message.Length. The
        /// Extensions conversions set it to the full length.
        /// </summary>
        public class DataReceiveArgs : ConnectSocketEventArgs
        {
            public byte[] Message;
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
