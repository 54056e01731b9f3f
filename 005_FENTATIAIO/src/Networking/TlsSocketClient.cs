/*
 * TLS, message-based variant of the wrapper. It caches a pre-shared key during setup and assigns
 * it to the TLS client before each Connect(bool?). Outgoing stream bytes are wrapped in a
 * legacy-command message, and only received messages that carry a legacy command are raised as
 * DataReceived.
 */
using System.IO;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.SecureProxy;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Messages;
using FENTATIA.Remote.Networking;

namespace FENTATIA.IO.Networking
{
    public class TlsSocketClient : DispatcherClientWrapper<IMessage, DispatcherDataReceiveArgs>
    {
        /// <summary>
        /// Stays null until SetupSocketClient supplies a key.
        /// </summary>
        private byte[] PreSharedKey;

        public TlsSocketClient(bool logData, bool notifyErrors)
            : base(DispatcherClientFactory.GetTlsRemoteDispatcherClient(), logData, notifyErrors)
        {
        }

        protected override SocketEventArgs.DataReceiveArgs ConvertDataReceived(DispatcherDataReceiveArgs e)
        {
            return e.ToReceivedLegacyCmdArgs();
        }

        protected override void UpdateOtherCachedValues(byte[] psk)
        {
            this.PreSharedKey = psk;
        }

        protected override void ForceOtherCachedValuesOnClient()
        {
            // Runs inside Connect(bool?) just before connecting. Connecting through
            // Connect(string, int) alone does not assign the key.
            this.RemoteTlsClient.PreSharedKey = this.PreSharedKey;
        }

        private IRemoteDispatcherTlsClient RemoteTlsClient
        {
            get
            {
                return this.RemoteDispatcher as IRemoteDispatcherTlsClient;
            }
        }
        public override void Connect(string hostName, int port)
        {
            this.RemoteTlsClient.Connect(hostName, port);
        }

        public override void Send(Stream s)
        {
            var buf = s.ToByteArray();
            if (buf != null)
            {
                // The raw bytes become the payload of a legacy-command message, matching
                // ToReceivedLegacyCmdArgs, which extracts that payload on receipt.
                IMessage msg = SecureProxyFactory.LegacyCommandMsg(buf);
                this.RemoteDispatcher.Send(msg);
            }
        }
    }
}
