/*
 * Adapts a dispatcher client, generic over its outgoing message type and its received-data type,
 * to the ISocketClient interface. The constructor subscribes to the dispatcher's connect, error,
 * disconnect and data events. Each event's arguments are converted into SocketEventArgs by the
 * Extensions methods and raised again from the wrapper. Subclasses supply Connect, Send and the
 * data conversion. Host, port and extra values such as a pre-shared key are cached by
 * SetupSocketClient and only pushed to the client when Connect(bool?) runs. Dispose unhooks the
 * handlers and drops the dispatcher reference.
 */
using System;
using System.IO;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Networking;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Messages;

namespace FENTATIA.IO.Networking
{
    /// <summary>
    /// Converts dispatcher event arguments into SocketEventArgs. When the arguments are not the
    /// Remote* subtype that carries host and port, the result falls back to IPAddress.None and port
    /// 0.
    /// </summary>
    internal static class Extensions
    {
        public static SocketEventArgs.ConnectSocketEventArgs ToConnectArgs(this DispatcherConnectArgs e)
        {
            // The "as" cast yields null for any other derived type, which sends control to the
            // fallback below.
            RemoteConnectArgs conArgs = e as RemoteConnectArgs;

            if (conArgs != null)
                return new SocketEventArgs.ConnectSocketEventArgs(conArgs.HostAddress, conArgs.HostPort, System.Net.Sockets.SocketError.IsConnected);

            return new SocketEventArgs.ConnectSocketEventArgs(System.Net.IPAddress.None, 0, System.Net.Sockets.SocketError.IsConnected);
        }

        public static SocketEventArgs.ConnectSocketEventArgs ToDisconnectArgs(this DispatcherDisconnectArgs e)
        {
            RemoteDisconnectArgs disConArgs = e as RemoteDisconnectArgs;

            if (disConArgs != null)
            {
                // Only a ReadError maps to ConnectionReset. Every other disconnect reason maps to
                // Disconnecting.
                System.Net.Sockets.SocketError socketErrorCode = disConArgs.DisconnectReason == DispatcherClientError.ReadError ? System.Net.Sockets.SocketError.ConnectionReset : System.Net.Sockets.SocketError.Disconnecting;
                return new SocketEventArgs.ConnectSocketEventArgs(disConArgs.HostAddress, disConArgs.HostPort, socketErrorCode);
            }

            return new SocketEventArgs.ConnectSocketEventArgs(System.Net.IPAddress.None, 0, System.Net.Sockets.SocketError.Disconnecting);
        }

        public static SocketEventArgs.ConnectSocketEventArgs ToErrorArgs(this DispatcherErrorArgs e)
        {
            RemoteErrorArgs errorArgs = e as RemoteErrorArgs;
            if (errorArgs != null)
            {
                return new SocketEventArgs.ConnectSocketEventArgs(errorArgs.HostAddress, errorArgs.HostPort, errorArgs.SocketErrorCode);
            }
            // Error arguments without a host fall back to SocketError.Fault, since there is no
            // socket error code to copy.
            return new SocketEventArgs.ConnectSocketEventArgs(System.Net.IPAddress.None, 0, System.Net.Sockets.SocketError.Fault);
        }

        public static SocketEventArgs.DataReceiveArgs ToReceivedDataArgs(this RemoteByteReceiveArgs e)
        {
            // MessageLen is the full length of the received array, so a 12-byte message yields
            // MessageLen 12.
            return new SocketEventArgs.DataReceiveArgs(e.HostAddress, e.HostPort, e.Message, e.Message.Length);
        }

        public static SocketEventArgs.DataReceiveArgs ToReceivedLegacyCmdArgs(this DispatcherDataReceiveArgs e)
        {
            // A null command means the message carries no legacy command. Returning null makes the
            // wrapper skip raising DataReceived, because RemoteDispatcherOnDataReceived checks for
            // null.
            byte[] cmd = e.Message.GetLegacyCommand();

            // Only legacy cmds are treated here (maybe should have a conversión from another kind of messages and keep the message per si)
            if (cmd == null)
                return null;

            RemoteDataReceiveArgs dataArgs = e as RemoteDataReceiveArgs;
            if (dataArgs != null)
            {
                return new SocketEventArgs.DataReceiveArgs(dataArgs.HostAddress, dataArgs.HostPort, cmd, cmd.Length);
            }

            return new SocketEventArgs.DataReceiveArgs(System.Net.IPAddress.None, 0, cmd, cmd.Length);
        }

        /// <summary>
        /// Returns null for a null or empty stream. Otherwise it copies the whole stream from its
        /// start, whatever its current position, and afterwards restores that position.
        /// </summary>
        public static byte[] ToByteArray(this Stream s)
        {
            if (s == null || s.Length == 0)
                return null;

            var streamPos = s.Position;
            // The rewind is needed because a stream that has just been written, such as the
            // MemoryStream built in BaseCommand.SendTo, sits at its end. Reading from there would
            // return nothing. Example: after writing 12 bytes the position is 12, all 12 bytes are
            // read, and the position goes back to 12.
            s.Position = 0;
            byte[] buffer = new byte[s.Length];

            s.Read(buffer, 0, buffer.Length);

            s.Position = streamPos;
            return buffer;
        }
    }

    /// <summary>
    /// Concrete subclasses decide how to connect, how to send, and how received data becomes
    /// DataReceiveArgs.
    /// </summary>
    public abstract class DispatcherClientWrapper<MsgType, DataReceiveType> : ISocketClient, IDisposable
                                                        where MsgType : class
                                                        where DataReceiveType : class
    {
        /// <summary>
        /// Returning null suppresses the DataReceived event for that piece of data.
        /// </summary>
        protected abstract IO.Networking.SocketEventArgs.DataReceiveArgs ConvertDataReceived(DataReceiveType e);

        #region Cached Params
        
        /// <summary>
        /// Set once by the constructor and cleared by Dispose.
        /// </summary>
        protected IDispatcherClient<MsgType, DataReceiveType> RemoteDispatcher
        {
            get;
            private set;
        }

        public string HostName { get; private set; }
        public int Port { get; private set; }
        /// <summary>
        /// Starts from the constructor's logData, but every Connect(bool?) call overwrites it.
        /// </summary>
        public bool EnableMsgTrace { get; private set; }
        #endregion

        /// <summary>
        /// Handlers are hooked right away, so dispatcher events reach the wrapper as soon as it
        /// exists.
        /// </summary>
        public DispatcherClientWrapper(IDispatcherClient<MsgType, DataReceiveType> remoteDispatcher, bool logData, bool notifyErrors)
        {
            this.EnableMsgTrace = logData;
            this.NotifyErrors = notifyErrors;
            this.RemoteDispatcher = remoteDispatcher;

            this.AddEventHandlers();
        }

        #region SocketClient

        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> Connected;
        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> ConnectionError;
        public event EventHandler<SocketEventArgs.ConnectSocketEventArgs> Disconnected;

        public event EventHandler<SocketEventArgs.DataReceiveArgs> DataReceived;

        void AddEventHandlers()
        {
            this.RemoteDispatcher.Connected += this.RemoteDispatcherOnConnected;
            this.RemoteDispatcher.ConnectionError += this.RemoteDispatcherOnConnectionError;
            this.RemoteDispatcher.Disconnected += this.RemoteDispatcherOnDisconnected;

            this.RemoteDispatcher.DataReceived += this.RemoteDispatcherOnDataReceived;
        }

        /// <summary>
        /// Must detach exactly the handlers that AddEventHandlers attached, or the dispatcher keeps
        /// references to this wrapper.
        /// </summary>
        void RemoveEventHandlers()
        {
            this.RemoteDispatcher.Connected -= this.RemoteDispatcherOnConnected;
            this.RemoteDispatcher.ConnectionError -= this.RemoteDispatcherOnConnectionError;
            this.RemoteDispatcher.Disconnected -= this.RemoteDispatcherOnDisconnected;

            this.RemoteDispatcher.DataReceived -= this.RemoteDispatcherOnDataReceived;
        }

        void RemoteDispatcherOnConnected(object sender, DispatcherConnectArgs e)
        {
            this.Connected?.Invoke(this, e.ToConnectArgs());
        }

        void RemoteDispatcherOnConnectionError(object sender, DispatcherErrorArgs e)
        {
            this.ConnectionError?.Invoke(this, e.ToErrorArgs());
        }

        void RemoteDispatcherOnDisconnected(object sender, DispatcherDisconnectArgs e)
        {
            // Only Disconnected is gated by NotifyErrors. ConnectionError is raised regardless of
            // that flag.
            if (!NotifyErrors)
                return;

            this.Disconnected?.Invoke(this, e.ToDisconnectArgs());
        }

        void RemoteDispatcherOnDataReceived(object sender, DataReceiveType e)
        {
            SocketEventArgs.DataReceiveArgs notified = this.ConvertDataReceived(e);

            if (notified != null)
                this.DataReceived?.Invoke(this, notified);
        }

        /// <summary>
        /// Only caches the values; nothing reaches the dispatcher until Connect(bool?). Call this
        /// first, then Connect.
        /// </summary>
        public void SetupSocketClient(string hostName, int port, byte[] psk)
        {
            this.HostName = hostName;
            this.Port = port;
            UpdateOtherCachedValues(psk);
        }

        protected virtual void UpdateOtherCachedValues(byte[] psk)
        {
        }

        protected virtual void ForceOtherCachedValuesOnClient()
        {
        }

        public void Connect(bool? logData = null)
        {
            // Both null and false give false. Calling Connect() with no argument therefore turns
            // tracing off, even if the constructor received logData true.
            this.EnableMsgTrace = (logData != null && (bool)logData) ? true : false;
            this.RemoteDispatcher.EnableMsgTrace = this.EnableMsgTrace;
            // Subclass values such as the pre-shared key are pushed before connecting, so the
            // client has them when the connection starts.
            ForceOtherCachedValuesOnClient();
            this.Connect(HostName, Port);
        }
        /// <summary>
        /// Calling this overload directly skips the trace setting and
        /// ForceOtherCachedValuesOnClient.
        /// </summary>
        public abstract void Connect(string hostName, int port);

        public void Disconnect()
        {
            this.RemoteDispatcher.Disconnect();
        }

        public bool IsConnected { get{ return this.RemoteDispatcher.IsConnected; } }

        public abstract void Send(Stream s);

        protected bool NotifyErrors { get; private set; }

        #endregion

        #region IDisposable

        /// <summary>
        /// A second call finds RemoteDispatcher null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.RemoteDispatcher != null)
            {
                RemoveEventHandlers();
                this.RemoteDispatcher = null;
            }
        }

        #endregion
    }
}
