/*
 * Runs the client side of a dispatcher connection. Run builds a listener pool whose message
 * splitter and state-change strategy call back into this core, then has the subscriber send a
 * subscription. When the subscriber reports completion, the endpoint it supplies is stored and the
 * message sender is rebuilt around it so that queued messages can be written. A disconnect or
 * fault either resets the subscription (AutoReconnect) or raises a stop request. Endpoint and
 * MsgSender are shared state and are always replaced together, in OnSubscriptionCompleted and
 * ResetSubscription.
 */
using Ixritor.Dispatcher.Library.Common;
using Ixritor.Dispatcher.Library.Cores.ClientSubscribers;
using Ixritor.Dispatcher.Library.Cores.Creators;
using Ixritor.Dispatcher.Library.Cores.Strategies;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter;
using Ixritor.Dispatcher.Library.Loggers;
using Ixritor.Dispatcher.Library.MessageHelpers;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.Cores
{
    internal class DispatcherClientCore : IDispatcherClientCore, IInternalClientCore
    {
        protected IClientSubscriber Subscriber;
        protected IDispatcherRawEndpoint Endpoint;
        protected IDispatcherLogger Logger { get; private set; }

        private static int InstanceCount = 0;
        /// <summary>
        /// Each instance takes the current static count and then increments it. The first core
        /// created gets 0 and, if it has no name, is called DispatcherClient#0.
        /// </summary>
        public int InstanceNumber { get; private set; } = InstanceCount++;
        public string ClientName { get; private set; }
        private RunnableTaskHelper _taskHelper;
        public string ListenerSocketName => $"{ClientName}.Listener";
        public bool AutoReconnect { get; set; } = true;

        #region Subscriber consumer requests

        /// <summary>
        /// False while Endpoint is null, which holds from construction until a subscription
        /// completes and again after every ResetSubscription.
        /// </summary>
        public bool IsConnected => Endpoint != null && Endpoint?.State == EndpointState.ConnectedAndRunning;
        public bool SubscriptionCompleted => Subscriber.SubscriptionCompleted;

        public void Unsubscribe()
        {
            Subscriber.SendUnsubscription(CancelToken);
        }

        #endregion Subscriber consumer requests

        #region IClientSubscriberHost

        public IDispatcherClientHost ClientHost { get; private set; }
        public IEnumerable<IJsonBodyDecoder> BodyDecoders { get; private set; }
        public ICoreItemCreator ItemCreator { get; private set; }
        public IRawEndpointServerPool ListenerPool { get; private set; }
        public Action<IDispatcherRawEndpoint, IMessage, string> OnIncomingValidMsgAction { get; set; }
        public Action<IDispatcherRawEndpoint, string> OnIncomingMalformedMsgAction { get; set; }
        public Action<IDispatcherClientCore, IMessage, string> OnSendMsgSucceededAction { get; set; }
        public Action<IDispatcherClientCore, IMessage, string> OnSendMsgFailedAction { get; set; }
        public Action<IDispatcherClientCore> OnEndpointConnectedAction { get; set; }
        public Action<IDispatcherClientCore> OnEndpointDisconnectedAction { get; set; }
        public Action<IDispatcherClientCore> OnEndpointFaultAction { get; set; }
        public Action<IDispatcherClientCore> OnStopClientRequest { get; set; }

        public string HostName => ClientName;

        public void OnValidIncomingMsg(
            IMsgSplitterStrategy msgSplitter,
            IDispatcherRawEndpoint endpoint,
            IMessage msg,
            string rawMsg)
        {
            OnIncomingValidMsgAction?.Invoke(endpoint, msg, rawMsg);
        }
        public void OnMalformedIncomingMsg(
            IMsgSplitterStrategy msgSplitter,
            IDispatcherRawEndpoint endpoint,
            string rawMsg)
        {
            OnIncomingMalformedMsgAction?.Invoke(endpoint, rawMsg);
        }

        public void OnSubscriptionCompleted(IDispatcherRawEndpoint endpoint)
        {
            // The as-cast yields null when MsgSender is an IMessageSender other than
            // MessageSender, and that result is passed to CloneWithUpdatedEndpoint as is.
            var clone = MsgSender as MessageSender;
            // The endpoint is stored before the sender is rebuilt because the clone is made from
            // Endpoint. TryWriteNextMessage then asks the rebuilt sender to write what it holds.
            Endpoint = endpoint;
            MsgSender = MessageSender.CloneWithUpdatedEndpoint(clone, Endpoint);
            MsgSender.TryWriteNextMessage();
        }

        #endregion IClientSubscriberHost

        public DispatcherClientCore(
            string clientName,
            ICoreItemCreator itemCreator,
            IDispatcherClientHost clientHost,
            IEnumerable<IJsonBodyDecoder> bodyDecoders,
            IClientSubscriber subscriber = null,
            IDispatcherLogger logger = null
        )
        {
            // A null or empty name falls back to one built from InstanceNumber.
            ClientName = string.IsNullOrEmpty(clientName) ? $"DispatcherClient#{InstanceNumber}" : clientName;
            ClientHost = clientHost;
            BodyDecoders = bodyDecoders;
            ItemCreator = itemCreator;
            Logger = logger ?? DispatcherLoggerFactory.GetEmptyLogger();
            // The default subscriber gets this core as its host, so its callbacks, such as
            // OnSubscriptionCompleted, come back here.
            Subscriber = subscriber ?? new DefaultClientSubscriber(this);
            Endpoint = null;
            // The sender starts with a null endpoint and gets a real one only through
            // OnSubscriptionCompleted.
            MsgSender = new MessageSender(this, Endpoint);
        }

        /// <summary>
        /// Until Run creates the task helper there is no token, so calls made earlier, such as
        /// Unsubscribe, use CancellationToken.None.
        /// </summary>
        private CancellationToken CancelToken => _taskHelper?.CancelToken ?? CancellationToken.None;

        public async Task Run(CancellationToken? cancelToken = null)
        {
            // Run must come before Stop, since _taskHelper is created only here.
            _taskHelper = new RunnableTaskHelper(cancelToken);

            // The listener's splitter uses the given decoders plus any common decoders added by
            // AddCommonDecodersIfMissing.
            var extendedBodyDecoders = BodyDecoders.AddCommonDecodersIfMissing();
            ListenerPool = ItemCreator.EndpointCreator.CreateServerPool(
                ListenerSocketName,
                new MsgSplitterStrategy(Subscriber, extendedBodyDecoders, true),
                new ClientCoreListenStrategy(this)
            );
            ListenerPool.PoolName = ListenerSocketName;
            // The pool runs on a background task so the subscription can be sent right after it
            // starts. Run returns only when the pool's Run ends.
            var pooling = Task.Run(() => ListenerPool.Run(CancelToken), CancelToken);

            Subscriber.SendSubscription(CancelToken);

            await Task.WhenAll(pooling);
        }

        public void Stop()
        {
            _taskHelper.StopAllTasks();
        }

        public long GetNextId()
        {
            return ClientHost.GetNextId();
        }

        public string GetProcessName()
        {
            return ClientHost.GetProcessName();
        }

        #region MESSAGE SENDER

        protected IMessageSender MsgSender { get; private set; }

        public void SendMessage(IMessage msg)
        {
            MsgSender.SendMessage(msg);
        }

        public void SendErrorMessageTo(string destination, string errorTitle, string errorDetails, IMessage asReplyTo = null)
        {
            MsgSender.SendErrorMessage(destination, errorTitle, errorDetails, asReplyTo);
        }

        public void AppendMessageToSend(IMessage msg)
        {
            MsgSender.AppendMessageToSend(msg);
        }

        public void TryWriteNextMessage()
        {
            MsgSender.TryWriteNextMessage();
        }

        public bool HasMessagesToSend => MsgSender.HasMessagesToSend;
        public void OnSendMsgSucceeded(IMessageSender messageSender, IMessage succeededMsg, string rawMsg)
        {
            OnSendMsgSucceededAction?.Invoke(this, succeededMsg, rawMsg);
        }

        public void OnSendMsgFailed(IMessageSender messageSender, IMessage failedMsg, string rawMsg)
        {
            OnSendMsgFailedAction?.Invoke(this, failedMsg, rawMsg);
        }

        public void OnEndpointFault(IMessageSender messageSender)
        {
            OnEndpointFault();
        }

        public void OnEndpointConnected()
        {
            OnEndpointConnectedAction?.Invoke(this);
        }

        /// <summary>
        /// ClientCoreListenStrategy calls this on Terminated. After the consumer's action,
        /// AllowAnotherConnectionOrDie chooses between resubscribing and stopping.
        /// </summary>
        public void OnEndpointDisconnected()
        {
            OnEndpointDisconnectedAction?.Invoke(this);
            AllowAnotherConnectionOrDie();
        }

        public void OnEndpointFault()
        {
            OnEndpointFaultAction?.Invoke(this);
            AllowAnotherConnectionOrDie();
        }

        public void OnClientStopRequest()
        {
            OnStopClientRequest?.Invoke(this); // Let ClientCore consumer perform other actions (if defined)
        }

        /// <summary>
        /// With AutoReconnect the subscription is reset and sent again. Without it only the stop
        /// request is raised; this method does not stop the core's tasks itself.
        /// </summary>
        private void AllowAnotherConnectionOrDie()
        {
            if (AutoReconnect)
            {
                ResetSubscription();
            }
            else
            {
                OnClientStopRequest();
            }
        }

        public void ResetSubscription()
        {
            // Clearing Endpoint makes IsConnected false, and the rebuilt sender holds a null
            // endpoint until the next OnSubscriptionCompleted.
            Endpoint = null;
            var clone = MsgSender as MessageSender;
            MsgSender = MessageSender.CloneWithUpdatedEndpoint(clone, Endpoint);

            // The subscriber is reinitialised before the new subscription is sent, so the
            // subscription starts over from its initial state.
            Subscriber.ReinitSubscription();
            Subscriber.SendSubscription(CancelToken);
        }


        #endregion MESSAGE SENDER
    }
}
