/*
 * Contracts between a dispatcher client core and its surroundings. The core is run and stopped
 * from outside, sends messages, listens on an endpoint pool, and exposes a callback for each
 * endpoint event, each send result, and each incoming message. Its host supplies the process name
 * and message ids.
 */
using Dispatcher.Library.Common;
using Dispatcher.Library.Cores.ClientSubscribers;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.MessageHelpers;
using System;
using System.Collections.Generic;
using System.IO.Pipes;

namespace Dispatcher.Library.Cores
{
    public interface IDispatcherClientCore : IExternallyRunnable, IMessageSenderWrapper
    {
        int InstanceNumber { get; }
        string ClientName { get; }
        string ListenerSocketName { get; }
        bool IsConnected { get; }
        /// <summary>
        /// ClientCoreListenStrategy reads this when an endpoint ends. It decides whether the pool
        /// gets a replacement instance or just loses the one that ended.
        /// </summary>
        bool AutoReconnect { get; set; }
        /// <summary>
        /// Reports whether a valid subscription reply has been received from the dispatcher.
        /// </summary>
        bool SubscriptionCompleted { get; }
        void Unsubscribe();
        IDispatcherClientHost ClientHost { get; }
        IEnumerable<IJsonBodyDecoder> BodyDecoders { get; }
        Creators.ICoreItemCreator ItemCreator { get; }
        IRawEndpointServerPool ListenerPool { get; }
        /// <summary>
        /// Called with the endpoint, the decoded message, and the raw text. The malformed-message
        /// callback gets only the raw text.
        /// </summary>
        Action<IDispatcherRawEndpoint, IMessage, string> OnIncomingValidMsgAction { get; set; }
        Action<IDispatcherRawEndpoint, string> OnIncomingMalformedMsgAction { get; set; }
        Action<IDispatcherClientCore, IMessage, string> OnSendMsgSucceededAction { get; set; }
        Action<IDispatcherClientCore, IMessage, string> OnSendMsgFailedAction { get; set; }
        /// <summary>
        /// The three endpoint callbacks match the connected, terminated, and fault branches of
        /// ClientCoreListenStrategy.
        /// </summary>
        Action<IDispatcherClientCore> OnEndpointConnectedAction { get; set; }
        Action<IDispatcherClientCore> OnEndpointDisconnectedAction { get; set; }
        Action<IDispatcherClientCore> OnEndpointFaultAction { get; set; }
        Action<IDispatcherClientCore>? OnStopClientRequest { get; set; }
    }

    /// <summary>
    /// The layer above a client core: it names the process and numbers the messages the client
    /// sends.
    /// </summary>
    public interface IDispatcherClientHost : IMessageSource
    {
        /// <summary>
        /// ActionClientCoreHost returns the constructor argument here and also from GetProcessName.
        /// </summary>
        string HostName { get; }
    }
}
