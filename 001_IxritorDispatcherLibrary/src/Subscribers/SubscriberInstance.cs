/*
 * Runs the subscription service: a server pool on subscribeSocketName accepts many clients,
 * decodes messages with the common body decoder and uses this instance as the splitter's callback
 * target. Every connection is one-shot: after a single message, valid or malformed, the client
 * endpoint is removed from the pool. A quit message becomes a stop request. Otherwise a version 1
 * subscribe message either subscribes its source to a socket or unsubscribes it, and each outcome
 * is reported to ISubscriberHost.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Ixritor.Dispatcher.Library.Common;
using Ixritor.Dispatcher.Library.Disposing;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Creators;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using Ixritor.Dispatcher.Library.Json;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter;

namespace Ixritor.Dispatcher.Library.Subscribers
{
    public class SubscriberInstance
        : ISubscriberInstance
    {
        protected readonly ISubscriberHost SubscriberHost;

        protected readonly IRawEndpointServerPool SubscribePool;

        public SubscriberInstance( string subscribeSocketName, ISubscriberHost subscriberHost, IEndpointCreator itemCreator )
        {
            SubscriberHost = subscriberHost;
            ItemCreator = itemCreator;

            SubscribePool = ItemCreator.CreateServerPool(
                subscribeSocketName, 
                new MsgSplitterStrategy( this, new CommonMsgTypesBodyDecoder().AsArray(), true ), 
                ServerWithMultipleClientsStrategy.Instance
                );

            // The pool is named after the socket plus ".SubscribePool", so a socket named orders
            // gives orders.SubscribePool.
            SubscribePool.PoolName = subscribeSocketName + ".SubscribePool";
        }

        public IEndpointCreator ItemCreator { get; private set; }

        public string HostName {
            get { return "Subscriber"; }
        }

        /// <summary>
        /// Checks run in order, and the first failure sets errorMsg. The version must be 1, the
        /// type must be exactly the lowercase "subscribe", and the header source must be non-empty.
        /// A subscribe request also needs a non-empty socket name that differs from the pool's own
        /// endpoint name, while an unsubscribe request needs no socket name. On success errorMsg is
        /// an empty string.
        /// </summary>
        private bool IsValidSubscriptionMsg( IMessage msg, out string errorMsg )
        {
            if (msg.version != 1)
            {
                errorMsg = String.Format("Subscription message version {0} not recognized, expected 1", msg.version);
                return false;
            }

            if (msg.type != "subscribe")
            {
                errorMsg = "Subscription message type " + msg.type + " not recognized,  expected 'Subscribe'";
                return false;
            }

            var source = msg.HeaderV1().source;
            var body = msg.body as MsgBodySubscribe;
            if (String.IsNullOrEmpty(source))
            {
                errorMsg = "Subscription message: field 'source' is empty";
                return false;
            }

            if (body.Subscribe)
            {
                var socketName = body.SocketName;

                if (String.IsNullOrEmpty(socketName))
                {
                    errorMsg = "Subscription message: field 'socketname' is empty";
                    return false;
                }

                if (socketName == SubscribePool.EndpointName)
                {
                    errorMsg = "Subscription message: field 'socketname' must be different than subscriber socket name";
                    return false;
                } 
            }

            errorMsg = String.Empty;
            return true;
        }

        public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage msg, string rawMsg)
        {
            // The finally block removes the client endpoint on every path, including the quit and
            // invalid-message returns and any exception thrown by the host callbacks.
            try
            {
                Console.WriteLine("Received " + rawMsg + " in subscribe socket");

                // A quit message is handled before subscription validation, so it need not be a
                // subscribe message.
                if (msg.IsValidQuitMsg())
                {
                    SubscriberHost.OnHostStopRequest(this, msg, rawMsg);
                    return;//----------------------------------------------------
                }

                string errorMsg;
                bool msgIsValid = IsValidSubscriptionMsg(msg, out errorMsg);
                if (!msgIsValid)
                {
                    SubscriberHost.OnInvalidSubscriptionMsg(this, errorMsg, rawMsg);
                    return;
                }

                // The header source names the subscribing host, and IsValidSubscriptionMsg has
                // already checked that it is non-empty.
                var hostName = msg.HeaderV1().source;

                var body = msg.body as MsgBodySubscribe;

                if (body.Subscribe)
                {
                    var socketName = body.SocketName;
                    SubscriberHost.OnNewSubscription(this, hostName, socketName, msg);
                }//if
                else
                {
                    SubscriberHost.OnUnsubscription(this, hostName, msg);
                }//else

                return;//----------------------------------------------------
            }//try
            finally
            {
                EnsureServiceChannelDisconnectsFrom(endpoint);
            }//finally
        }

        /// <summary>
        /// Malformed text is reported as an invalid subscription, and the client is dropped just as
        /// after a valid message.
        /// </summary>
        public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg)
        {
            SubscriberHost.OnInvalidSubscriptionMsg( this, "Malformed subscription message" ,rawMsg );
            EnsureServiceChannelDisconnectsFrom( endpoint );
        }

        private void EnsureServiceChannelDisconnectsFrom( IDispatcherRawEndpoint endpoint )
        {
            SubscribePool.RemoveInstance( endpoint );
        }

        public CancellationToken CancelToken { get; private set; }

        /// <summary>
        /// The token is stored before the pool starts, so CancelToken reflects the running token;
        /// before Run it holds the default token.
        /// </summary>
        public async Task Run( CancellationToken cancelToken )
        {
            CancelToken = cancelToken;
            await SubscribePool.Run( CancelToken );
            return;//--------------------  --------------------  ----------------
        }
    }
}
