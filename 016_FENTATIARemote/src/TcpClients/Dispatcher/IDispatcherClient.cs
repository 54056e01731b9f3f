/*
 * Defines a dispatcher client generic over a message type and a received-data argument type, both
 * reference types. It sends messages, reports whether it is connected, switches message tracing on
 * or off, and raises connect, disconnect, error and data events. IDispatcherJsonClient fixes it to
 * IMessage and DispatcherDataReceiveArgs. Connecting is declared only by derived interfaces, each
 * with its own Connect signature.
 */
using System;
using Dispatcher.Library.Json.Converters;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using FENTATIA.Remote.TcpClients.Dispatcher.Connectors;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace;
using FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping;
using FENTATIA.Remote.TcpClients.Dispatcher.Threads;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    public enum DispatcherClientError
    {
        /// <summary>
        /// NoError is 0, the default value of this enum.
        /// </summary>
        NoError,
        Generic,
        ExceptionHappened,
        ConnectionReset
    }

    /// <summary>
    /// Disconnected is 0, so a default state value reads as disconnected.
    /// </summary>
    public enum DispatcherClientState
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// A client that sends and receives JSON messages.
    /// </summary>
    public interface IDispatcherJsonClient : IDispatcherClient<IMessage, DispatcherDataReceiveArgs>
    {
    }

    public interface IDispatcherClient<MsgType, DataReceiveType>
        where MsgType : class
        where DataReceiveType : class
    {
        void Disconnect();

        bool IsConnected { get; }
        bool EnableMsgTrace { get; set; }

        void Send(MsgType msgToSend);

        event EventHandler<DispatcherConnectArgs> Connected;
        event EventHandler<DispatcherDisconnectArgs> Disconnected;
        event EventHandler<DispatcherErrorArgs> ConnectionError;
        event EventHandler<DataReceiveType> DataReceived;
    }
}
