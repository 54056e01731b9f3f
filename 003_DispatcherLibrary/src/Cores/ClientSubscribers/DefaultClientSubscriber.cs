/*
 * Client side of the subscription handshake. SendSubscription opens a short-lived client endpoint
 * on the host's subscribe socket and sends a subscribe request once that endpoint reports it is
 * connected. If the endpoint fails and auto-reconnect is on, the request is retried every two
 * seconds. Incoming messages arrive through the IMsgSplitterHost methods. Until a valid
 * subscription reply has been seen, each message is checked as that reply. After the reply,
 * messages are passed straight to the subscriber host. ReinitSubscription resets the flag so that
 * the next reply is checked again.
 */
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Dispatcher.Library.Json.Strategies.MsgSplitter;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Dispatcher.Library.Cores.ClientSubscribers
{
    public class DefaultClientSubscriber : IClientSubscriber, IMsgSplitterHost
    {
        readonly IClientSubscriberHost SubscriberHost;
        /// <summary>
        /// Fixed id put on both subscribe and unsubscribe requests. IsValidSubscriptionMsg requires
        /// the reply's repId to equal it, and that is how the reply is matched to the request.
        /// </summary>
        const int SubscribeMsgId = -1001;

        public DefaultClientSubscriber(IClientSubscriberHost subscriberHost)
        {
            SubscriberHost = subscriberHost;
        }

        #region Auxiliary properties

        string ClientName => SubscriberHost.ClientName;
        string ListenerSocketName => SubscriberHost.ListenerSocketName;
        string ClientSubscriberName => ClientName + ".Subscriber";

        #endregion

        #region IClientSubscriber implementations

        /// <summary>
        /// Must run before a new SendSubscription. Otherwise OnValidIncomingMsg treats the new
        /// reply as an ordinary message.
        /// </summary>
        public void ReinitSubscription()
        {
            SubscriptionCompleted = false;
        }

        public void SendSubscription(CancellationToken cancelToken)
        {
            var msg = PrepareSubscribeMessage();
            // The error action runs on a failed or terminated endpoint. It calls SendSubscription
            // again, so retries repeat until a reply arrives, the token is cancelled, or
            // AutoReconnect is turned off.
            SendMsgOnSubscriptionChannel(msg, cancelToken, errorAction: async () =>
            {
                if (SubscriberHost.AutoReconnect)
                {
                    // WhenAny finishes when the delay does, including when it is cancelled, and it
                    // does not rethrow. Cancellation therefore only shortens the wait, and the
                    // check below then stops the retry.
                    await Task.WhenAny(Task.Delay(2000, cancelToken));
                    if (!SubscriptionCompleted && !cancelToken.IsCancellationRequested)
                    {
                        Console.WriteLine(ClientSubscriberName + ": retrying subscription");
                        SendSubscription(cancelToken);
                    }
                }
            });
        }

        public void SendUnsubscription(CancellationToken cancelToken)
        {
            var msg = PrepareUnsubscribeMessage();
            SendMsgOnSubscriptionChannel(msg, cancelToken);
        }

        /// <summary>
        /// Set only in OnValidIncomingMsg, from the result of IsValidSubscriptionMsg, and cleared
        /// by ReinitSubscription.
        /// </summary>
        public bool SubscriptionCompleted { get; private set; }

        /// <summary>
        /// Each call creates a new client endpoint, runs it in the background under cancelToken,
        /// and sends the message once through the state callback. Nothing keeps a reference to the
        /// endpoint after this method returns.
        /// </summary>
        void SendMsgOnSubscriptionChannel(IMessage subscribeMsg, CancellationToken cancelToken, Action? errorAction = null)
        {
            var subscribeStaticData = new
            {
                socketName = SubscriberHost.ItemCreator.SubscribeSocketName,
                msg = subscribeMsg
            };

            // The subscribe channel is used only to send. Any data that comes back on it is
            // dropped here, and the reply is expected through the IMsgSplitterHost path instead.
            var notInteresting = new ActionDataStrategy((clientEndpoint, dataBytes) => { });

            var closure = (IDispatcherRawEndpoint clientEndpoint, EndpointState state) =>
            {
                Console.WriteLine(ClientSubscriberName + ": endpoint state changed to: " + state.ToString());
                switch (state)
                {
                    // The message is serialized and sent only when the endpoint reports it is
                    // connected. The send is started and not awaited.
                    case EndpointState.ConnectedAndRunning:
                        var jsonSubscribeMsg = subscribeStaticData.msg.ToRawJsonString();
                        clientEndpoint.SendAsync(jsonSubscribeMsg);
                        break;
                    // All three failure states lead to the same error action, which for
                    // SendSubscription is the delayed retry.
                    case EndpointState.ErrorCreatingEndpoint:
                    case EndpointState.EndpointNotCreated:
                    case EndpointState.Terminated:
                        errorAction?.Invoke();
                        break;
                }
            };

            var stateChange = new ActionStateStrategy(closure);

            var clientInstance = SubscriberHost.ItemCreator.EndpointCreator.CreateClientEndpoint(SubscriberHost.ItemCreator.SubscribeSocketName, notInteresting, stateChange);
            _ = Task.Run(() => clientInstance.Run(cancelToken), cancelToken);
        }

        IMessage PrepareSubscribeMessage()
        {
            // The request carries the listener socket name. IsValidSubscriptionMsg later checks
            // that a reply which subscribes names this same socket.
            var msg = CommonMsgTypesFactory.GetSubscribeMessage(ClientName,
                                          ListenerSocketName,
                                          Header.KindTypes.REQ);

                   msg.HeaderV1().id = SubscribeMsgId;
            msg.HeaderV1().source = SubscriberHost.ClientHost.GetProcessName();

            return msg;
        }

        IMessage PrepareUnsubscribeMessage()
        {
            var msg = CommonMsgTypesFactory.GetUnsubscribeMessage(ClientName, Header.KindTypes.REQ);
            msg.HeaderV1().id = SubscribeMsgId;
            msg.HeaderV1().source = SubscriberHost.ClientHost.GetProcessName();

            return msg;
        }

        /// <summary>
        /// The checks run in order and the first failure wins: version 1, type "subscribe",
        /// non-empty source, then socket name (only when the body subscribes), then repId equal to
        /// SubscribeMsgId. On success, errorMsg holds a success note, because the caller prints it
        /// either way.
        /// </summary>
        bool IsValidSubscriptionMsg(IMessage msg, out string errorMsg)
        {
            if (msg.version != 1)
            {
                errorMsg = $"{ClientSubscriberName}: Subscription message version {msg.version} not recognized, expected 1";
                return false;
            }

            if (msg.type != "subscribe")
            {
                errorMsg = ClientSubscriberName + ": Subscription message type " + msg.type + " not recognized,  expected 'Subscribe'";
                return false;
            }

            var headerV1 = msg.HeaderV1();
            var body = msg.body as MsgBodySubscribe;

            if (string.IsNullOrEmpty(headerV1!.source))
            {
                errorMsg = ClientSubscriberName + ": Subscription message: field 'source' is empty";
                return false;
            }

            if (body.Subscribe)
            {
                var subscribeSocketName = body.SocketName;

                if (string.IsNullOrEmpty(subscribeSocketName))
                {
                    errorMsg = ClientSubscriberName + ": Subscription message: field 'socketname' is empty";
                    return false;
                }

                 if (subscribeSocketName != ListenerSocketName)
                {
                    errorMsg = ClientSubscriberName + ": Subscription message: field 'socketname' must match listener socket name";
                    return false;
                }
            }

            if (msg.HeaderV1().repId != SubscribeMsgId)
            {
                errorMsg = ClientSubscriberName + ": Subscription message: wrong value in field 'replyId'";
                return false;
            }

            errorMsg = ClientSubscriberName + ": Received valid subscription reply";
            return true;
        }

        #endregion

        #region IMsgSplitterHost implementations

        public string HostName => ClientName;

        /// <summary>
        /// Example: the first message arrives with repId -1001 and a matching socket, so the flag
        /// turns true and the host is told the subscription is done. A later message goes to the
        /// host's OnValidIncomingMsg without being checked. A first message that fails the check is
        /// printed and dropped, and the flag stays false.
        /// </summary>
        public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage msg, string rawMsg)
        {
            if (!SubscriptionCompleted)
            {
                SubscriptionCompleted = IsValidSubscriptionMsg(msg, out var errorMsg);
                Console.WriteLine(errorMsg);

                if (SubscriptionCompleted)
                    SubscriberHost.OnSubscriptionCompleted(endpoint);
            }
            else
                SubscriberHost.OnValidIncomingMsg(msgSplitter, endpoint, msg, rawMsg);
        }

        /// <summary>
        /// Malformed input is passed on in every state, whether or not the subscription is
        /// complete.
        /// </summary>
        public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg)
        {
            SubscriberHost.OnMalformedIncomingMsg(msgSplitter, endpoint, rawMsg);
        }

        #endregion
    }
}
