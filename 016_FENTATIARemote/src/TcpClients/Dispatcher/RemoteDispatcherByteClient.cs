/*
 * Process-wide client that sends and receives raw byte frames over TCP to a remote dispatcher,
 * created lazily as a single instance. Its message helper frames bytes with start and end markers.
 * Connect disconnects a connector that is still connected, then replaces it with a new one before
 * opening the connection.
 */
using Dispatcher.Library.Json;
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using System;
using FENTATIA.Remote.TcpClients.Dispatcher.Connectors;
using FENTATIA.Remote.TcpClients.Dispatcher.Helpers;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    internal class RemoteDispatcherByteClient :
        DispatcherClient<byte[], RemoteByteReceiveArgs>,
        FENTATIA.Remote.TcpClients.Dispatcher.IRemoteDispatcherByteClient
    {
        // singleton
        private readonly static Lazy<IRemoteDispatcherByteClient> _instance = new Lazy<IRemoteDispatcherByteClient>(() => new RemoteDispatcherByteClient());

        public static IRemoteDispatcherByteClient Instance { get { return _instance.Value; } }

        protected RemoteDispatcherByteClient()
        {
        }

        private Connectors.IRemoteTcpBaseConnector RemoteConnector
        {
            get
            {
                return Connector as Connectors.IRemoteTcpBaseConnector;
            }
        }
        /// <summary>
        /// Empty string when there is no connector, when the connector is not a remote TCP
        /// connector, or when it has no host address.
        /// </summary>
        public string HostAddress { get => RemoteConnector?.HostAddress?.ToString() ?? string.Empty;}
        

        protected override IBasicMessageHelper<byte[]> CreateMsgHelper()
        {
            return new ByteMessageHelper();
        }

        public void Connect(string remoteIp, int? remotePort = null)
        {
            if ((Connector != null) && Connector.Connected)
            {
                Disconnect();
            }
            // A null IP falls back to localhost and a null port falls back to 10002.
            Connector = new RemoteTcpByteConnector() { RemoteIp = remoteIp ?? "localhost", Port = remotePort ?? 10002 };
            Connect();
        }
    }
}
