/*
 * A remote TCP client for the dispatcher, built on DispatcherJsonClient. Its constructor adds a
 * ping strategy and the decoders for task, master, live, disaster-recovery and tool message
 * bodies. Connect swaps in a plain TCP JSON connector for the given address and then calls the
 * base Connect, and pinging can be paused and resumed around other work.
 */
using Dispatcher.Library.Cores;
using Dispatcher.Library.Json.Messages;
using System;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Masters.MessageBodies;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping;
using FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    // Dispatcher wrapper derived from DispatcherJsonClient - to provide remote IP connection interface
    // Implement IRemoteDispatcherJsonClient interface - singleton pattern - thread-safe
    // - IDispatcherClient
    internal class RemoteDispatcherJsonClient : DispatcherJsonClient, IRemoteDispatcherClient
    {
        // Singleton
        public static IRemoteDispatcherJsonClient Instance => _instance.Value;
        private readonly static Lazy<IRemoteDispatcherJsonClient> _instance = new Lazy<IRemoteDispatcherJsonClient>(() => new RemoteDispatcherJsonClient());
        public RemoteDispatcherJsonClient() : base()
        {
            // The ping strategy holds this client and sends its pings through it.
            PingStrategy = new DefaultPingStrategy(this);

            // 訊息解碼
            AddBodyDecoder(new JDecoderTaskMessages());
            AddBodyDecoder(new JDecoderMasterBodies());
            AddBodyDecoder(new JDecoderLiveBodies());
            AddBodyDecoder(new JDecoderDisasterRecoveryBodies());
            AddBodyDecoder(new JDecoderToolBodies());
        }

        public void PausePing()
        {
            PingStrategy.StopPinging();
        }

        public void ResumePing()
        {
            // Pinging restarts only while connected, so otherwise ResumePing does nothing.
            if (IsConnected)
            {
                PingStrategy.StartPinging();
            }
        }

        // For remote connection only
        private IRemoteTcpBaseConnector? RemoteConnector => Connector as IRemoteTcpBaseConnector;
        /// <summary>
        /// Empty string when the connector is not a remote TCP connector or has no host address
        /// yet.
        /// </summary>
        public string HostAddress => RemoteConnector?.HostAddress?.ToString() ?? string.Empty;
        public void Connect(string remoteIp, int? remotePort = null)
        {
            // An open connection is closed before the connector is replaced.
            if (Connector?.Connected == true)
            {
                Disconnect();
            }

            // Normal dispatcher connect
            Connector = new RemoteTcpJsonConnector
            {
                RemoteIp = remoteIp ?? "localhost",
                Port = remotePort ?? 10002,
            };

            // A null remoteIp targets localhost and a missing port becomes 10002; the
            // parameterless base Connect then opens the connector just assigned.
            Connect();
        }
    }
}
