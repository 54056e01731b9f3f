/*
 * Adapts an IDispatcherClient to ISocketClient. The constructor subscribes to the dispatcher's
 * four events, and each handler raises them again as socket event args built by the Extensions
 * conversions. Subclasses decide how received data is converted, how to connect and how to send.
 * Callers cache host, port and key with SetupSocketClient, then call Connect, which pushes the
 * trace flag and cached values onto the dispatcher before the subclass's Connect(hostName, port).
 * After Dispose the dispatcher reference is null, so the members that use it must not be called.
 */
using System;
using System.IO;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using static FENTATIA.Remote.Networking.SocketEventArgs;

namespace FENTATIA.Remote.Networking
{
    public abstract class DispatcherClientWrapper<MsgType, DataReceiveType> : ISocketClient, IDisposable
        where MsgType : class
        where DataReceiveType : class
    {
        protected IDispatcherClient<MsgType, DataReceiveType> RemoteDispatcher { get; private set; }

        public string HostName { get; private set; }
        public int Port { get; private set; }
        public bool EnableMsgTrace { get; private set; }
        protected bool NotifyErrors { get; private set; }

        /// <summary>
        /// Subscribes at once, so remoteDispatcher must not be null. logData only sets the first
        /// trace flag, and Connect overwrites it.
        /// </summary>
        public DispatcherClientWrapper(IDispatcherClient<MsgType, DataReceiveType> remoteDispatcher, bool logData, bool notifyErrors)
        {
            EnableMsgTrace = logData;
            NotifyErrors = notifyErrors;
            RemoteDispatcher = remoteDispatcher;
            AddEventHandlers();
        }

        /// <summary>
        /// Returning null stops DataReceived from being raised for that message.
        /// </summary>
        protected abstract DataReceiveArgs ConvertDataReceived(DataReceiveType e);

        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> Connected;
        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> ConnectionError;
        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> Disconnected;
        public event EventHandler<SocketEventArgs.DataReceiveArgs> DataReceived;

        private void AddEventHandlers()
        {
            RemoteDispatcher.Connected += RemoteDispatcherOnConnected;
            RemoteDispatcher.ConnectionError += RemoteDispatcherOnConnectionError;
            RemoteDispatcher.Disconnected += RemoteDispatcherOnDisconnected;
            RemoteDispatcher.DataReceived += RemoteDispatcherOnDataReceived;
        }

        private void RemoveEventHandlers()
        {
            RemoteDispatcher.Connected -= RemoteDispatcherOnConnected;
            RemoteDispatcher.ConnectionError -= RemoteDispatcherOnConnectionError;
            RemoteDispatcher.Disconnected -= RemoteDispatcherOnDisconnected;
            RemoteDispatcher.DataReceived -= RemoteDispatcherOnDataReceived;
        }

        private void RemoteDispatcherOnConnected(object sender, DispatcherConnectArgs e)
        {
            Connected?.Invoke(this, e.ToConnectArgs());
        }

        private void RemoteDispatcherOnConnectionError(object sender, DispatcherErrorArgs e)
        {
            ConnectionError?.Invoke(this, e.ToErrorArgs());
        }

        /// <summary>
        /// Disconnections are forwarded only when notifyErrors was true at construction. Connection
        /// errors are forwarded every time.
        /// </summary>
        private void RemoteDispatcherOnDisconnected(object sender, DispatcherDisconnectArgs e)
        {
            if (!NotifyErrors) return;
            Disconnected?.Invoke(this, e.ToDisconnectArgs());
        }

        private void RemoteDispatcherOnDataReceived(object sender, DataReceiveType e)
        {
            var args = ConvertDataReceived(e);
            if (args != null) DataReceived?.Invoke(this, args);
        }

        /// <summary>
        /// Stores values only. Nothing connects until Connect.
        /// </summary>
        public void SetupSocketClient(string hostName, int port, byte[] psk)
        {
            HostName = hostName;
            Port = port;
            UpdateOtherCachedValues(psk);
        }

        protected virtual void UpdateOtherCachedValues(byte[] psk) { }

        protected virtual void ForceOtherCachedValuesOnClient() { }

        /// <summary>
        /// A null logData turns tracing off rather than keeping the earlier value, so Connect()
        /// sets EnableMsgTrace to false even if the constructor got true.
        /// </summary>
        public void Connect(bool? logData = null)
        {
            EnableMsgTrace = logData.HasValue && logData.Value;
            RemoteDispatcher.EnableMsgTrace = EnableMsgTrace;
            ForceOtherCachedValuesOnClient();
            Connect(HostName, Port);
        }

        public abstract void Connect(string hostName, int port);

        public abstract void Send(Stream s);

        public void Disconnect()
        {
            RemoteDispatcher.Disconnect();
        }

        public bool IsConnected => RemoteDispatcher.IsConnected;
        
        /// <summary>
        /// Only detaches handlers and drops the reference; the dispatcher is neither disconnected
        /// nor disposed here. A second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (RemoteDispatcher != null)
            {
                RemoveEventHandlers();
                RemoteDispatcher = null;
            }
        }

    }
}
