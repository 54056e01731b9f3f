/*
 * Byte-level variant of the wrapper. It uses the factory's byte dispatcher client, passes received
 * bytes through unchanged as DataReceiveArgs, and sends a stream's full contents as a raw byte
 * array.
 */
using System.IO;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.Networking;

namespace FENTATIA.IO.Networking
{
    public class SocketClient : DispatcherClientWrapper<byte[], RemoteByteReceiveArgs>
    {
        public SocketClient(bool logData, bool notifyErrors)
            : base(DispatcherClientFactory.GetRemoteDispatcherByteClient(), logData, notifyErrors)
        {
        }

        protected override SocketEventArgs.DataReceiveArgs ConvertDataReceived(RemoteByteReceiveArgs e)
        {
            return e.ToReceivedDataArgs();
        }

        /// <summary>
        /// Views the base RemoteDispatcher as the byte client, so Connect and Send can use its
        /// byte-level members.
        /// </summary>
        private FENTATIA.Remote.TcpClients.Dispatcher.IRemoteDispatcherByteClient RemoteByteDispatcher
        {
            get
            {
                return this.RemoteDispatcher as FENTATIA.Remote.TcpClients.Dispatcher.IRemoteDispatcherByteClient;
            }
        }
        public override void Connect(string hostName, int port)
        {
            this.RemoteByteDispatcher.Connect(hostName, port);
        }

        /// <summary>
        /// A null or empty stream gives a null buffer, and then nothing is sent.
        /// </summary>
        public override void Send(Stream s)
        {
            var buf = s.ToByteArray();
            if (buf != null)
                this.RemoteByteDispatcher.Send(buf);
        }
    }
}
