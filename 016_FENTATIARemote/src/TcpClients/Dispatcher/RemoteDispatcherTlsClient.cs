/*
 * A TLS variant of the remote dispatcher client with the same message-body decoders as the plain
 * TCP one. Connect installs a TLS 1.3 JSON connector that carries the PreSharedKey property and
 * defaults to port 10000. No ping strategy is set here. PreSharedKey is read when the connector is
 * created, so it must be set before Connect.
 */
using Dispatcher.Library.Cores;
using Dispatcher.Library.Json.Messages;
using System;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Masters.MessageBodies;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.TcpClients.Dispatcher.Connectors;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    // Dispatcher wrapper derived from DispatcherJsonClient - to provide remote IP connection interface
    // Implement IRemoteDispatcherTlsClient interface - singleton pattern - thread-safe
    internal class RemoteDispatcherTlsClient : DispatcherJsonClient, IRemoteDispatcherTlsClient
    {
        // Singleton
        public static IRemoteDispatcherTlsClient Instance => _instance.Value;
        private readonly static Lazy<IRemoteDispatcherTlsClient> _instance = new Lazy<IRemoteDispatcherTlsClient>(() => new RemoteDispatcherTlsClient());

        /// <summary>
        /// The constructor is protected, so instances come from Instance, whose Lazy calls it from
        /// inside this class.
        /// </summary>
        protected RemoteDispatcherTlsClient() : base()
        {
            // Server message registration / Json decoder
            AddBodyDecoder(new JDecoderTaskMessages());
            AddBodyDecoder(new JDecoderMasterBodies());
            AddBodyDecoder(new JDecoderLiveBodies());
            AddBodyDecoder(new JDecoderDisasterRecoveryBodies());
            AddBodyDecoder(new JDecoderToolBodies());
        }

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
            Connector = new RemoteTls13JsonConnector
            {
                RemoteIp = remoteIp ?? "localhost",
                Port = remotePort ?? 10000,
                PreSharedKey = PreSharedKey,
            };

            // A null remoteIp targets localhost and a null port becomes 10000; assigning a new
            // PreSharedKey later does not reach this connector.
            Connect();
        }

        public byte[]? PreSharedKey { get; set; }
    }
}
