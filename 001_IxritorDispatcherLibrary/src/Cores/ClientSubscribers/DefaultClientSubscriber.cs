/*
 * Registers a client with the dispatcher host over a separate subscribe channel, then holds back
 * incoming traffic until the host's reply is accepted. SendSubscription and SendUnsubscription
 * each open a fresh client endpoint on the subscribe socket, write the request once it reports
 * ConnectedAndRunning, and ignore anything read on it. The reply arrives through
 * OnValidIncomingMsg, which checks messages while SubscriptionCompleted is false and forwards
 * every later one to the host. With AutoReconnect, a subscribe endpoint that ends or fails to open
 * leads to a retry every two seconds until the flag is set or the token is cancelled.
 */
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ixritor.Dispatcher.Library.Cores.ClientSubscribers
{
	public class DefaultClientSubscriber : IClientSubscriber
	{
		private readonly IClientSubscriberHost SubscriberHost;
        /// <summary>
        /// Fixed id stamped on both subscribe and unsubscribe requests; a reply is accepted only
        /// when its repId equals it.
        /// </summary>
        private const int SubscribeMsgId = -1001;

        public DefaultClientSubscriber(IClientSubscriberHost subscriberHost)
		{
			SubscriberHost = subscriberHost;
		}

		private string ClientName => SubscriberHost.ClientName;
		private string ListenerSocketName => SubscriberHost.ListenerSocketName;
		private string ClientSubscriberName => ClientName + ".Subscriber";

        /// <summary>
        /// Clearing the flag makes the next valid incoming message be checked as a subscription
        /// reply again instead of being passed to the host.
        /// </summary>
        public void ReinitSubscription()
		{
			SubscriptionCompleted = false;
		}

		public void SendSubscription(CancellationToken cancelToken)
		{
            IMessage m = PrepareSubscribeMessage();
			// The error callback only retries. It waits two seconds, gives up if the token is
			// cancelled during the wait, and resends only if no valid reply arrived meanwhile,
			// each time on a new endpoint.
			SendMsgOnSubscriptionChannel(m, cancelToken, async () =>
			{
				if (SubscriberHost.AutoReconnect)
				{
					try
					{
						await Task.Delay(2000, cancelToken);
					}
					catch (OperationCanceledException)
					{
						return;
					}
					if (SubscriptionCompleted == false)
					{
						Console.WriteLine($"{ClientSubscriberName}: retrying subscription");
						SendSubscription(cancelToken);
					}
				}
			});
		}

		public void SendUnsubscription(CancellationToken cancelToken)
		{
			// No error callback is passed, so a failed unsubscription is never retried.
			SendMsgOnSubscriptionChannel(PrepareUnsubscribeMessage(), cancelToken);
		}

		public bool SubscriptionCompleted { get; private set; }

		/// <summary>
		/// Each call creates its own endpoint and starts it on the thread pool with the given
		/// token, so this method returns before anything is sent.
		/// </summary>
		private void SendMsgOnSubscriptionChannel(IMessage subscribeMsg, CancellationToken cancelToken, Action errorAction = null)
		{
			IDispatcherRawEndpoint clientInstance =
				SubscriberHost.ItemCreator.EndpointCreator.CreateClientEndpoint(
					SubscriberHost.ItemCreator.SubscribeSocketName,
					new ActionDataStrategy((clientEndpoint, dataBytes) =>
                    {
                        // incoming messages are ignored because there shouldn't be any on the subscribe channel
                    }),
                    new ActionStateStrategy((clientEndpoint, state) =>
                    {
                        Console.WriteLine($"{ClientSubscriberName}: endpoint state changed to: {state}");
                        switch (state)
						{
							case EndpointState.ConnectedAndRunning:
                                {
                                    // The request is serialised and written only once the endpoint
                                    // is connected; the send task is not awaited.
                                    string asJson = subscribeMsg.ToRawJsonString();
                                    clientEndpoint.SendAsync(asJson);
                                }
                                break;

							// All three states run the optional errorAction, so a connected
							// subscribe endpoint that later terminates also triggers the retry
							// path, which resends only while SubscriptionCompleted is false.
							case EndpointState.Terminated:
							case EndpointState.ErrorCreatingEndpoint:
							case EndpointState.EndpointNotCreated:
                                errorAction?.Invoke();
								break;
						}
					}));

			// start endpoint but don't await it, as it's the parent thread that will wait until cancellation token is KO
			Task.Run(() => clientInstance.Run(cancelToken), cancelToken);
		}

		private IMessage PrepareSubscribeMessage()
		{
            // PrepareSubscribeMessage => at this time there is no destination yet, the dispatcher host will fill it later
            IMessage msgToSubscribe = CommonMsgTypesFactory.GetSubscribeMessage(ClientName, ListenerSocketName, Header.KindTypes.REQ);

            // The id and source are set on the header after the factory builds the message, so the
            // reply check at repId can rely on the fixed id.
            IHeaderV1 headerV1 = msgToSubscribe.HeaderV1();
            headerV1.id = SubscribeMsgId;
            headerV1.source = SubscriberHost.ClientHost.GetProcessName();
            return msgToSubscribe;
		}

		private IMessage PrepareUnsubscribeMessage()
        {
            // PrepareUnsubscribeMessage => at this time there is no destination yet, the dispatcher host will fill it later
            IMessage msgToSubscribe = CommonMsgTypesFactory.GetUnsubscribeMessage(ClientName, Header.KindTypes.REQ);

            IHeaderV1 headerV1 = msgToSubscribe.HeaderV1();
            headerV1.id = SubscribeMsgId;
            headerV1.source = SubscriberHost.ClientHost.GetProcessName();
            return msgToSubscribe;
		}

		/// <summary>
		/// Checks run in order and the first failure sets errorMsg. For example, a reply with
		/// version 1, type subscribe, a source and repId -1001 but another socket name fails at the
		/// socket check. The socket name is checked only when the body's Subscribe flag is true.
		/// </summary>
		private bool IsValidSubscriptionMsg(IMessage msg, out string errorMsg)
		{
			if (msg.version != 1)
			{
				errorMsg = $"{ClientSubscriberName}: Subscription message version {msg.version} not recognized, expected 1";
				return false;
			}

			if (msg.type != CommonMsgTypes.Subscribe)
			{
                errorMsg = $"{ClientSubscriberName}: Subscription message type {msg.type} not recognized,  expected 'Subscribe'";
				return false;
			}

            string source = msg.HeaderV1().source;
            MsgBodySubscribe msgBody = msg.body as MsgBodySubscribe;

			if (string.IsNullOrEmpty(source))
			{
				errorMsg = $"{ClientSubscriberName}: Subscription message: field 'source' is empty";
				return false;
			}
			if (msgBody.Subscribe)
			{
				string msgSocketName = msgBody.SocketName;
				if (string.IsNullOrEmpty(msgSocketName))
				{
					errorMsg = $"{ClientSubscriberName}: Subscription message: field 'socketname' is empty";
					return false;
				}
				if (msgSocketName != ListenerSocketName)
				{
					errorMsg = $"{ClientSubscriberName}: Subscription message: field 'socketname' must match listener socket name";
					return false;
				}
			}
			if (msg.HeaderV1().repId != SubscribeMsgId)
			{
				errorMsg = $"{ClientSubscriberName}: Subscription message: wrong value in field 'replyId'";
				return false;
			}
			errorMsg = $"{ClientSubscriberName}: Received valid subscription reply";
			return true;
		}

		public string HostName => ClientName;

		/// <summary>
		/// Only while no reply has been accepted is a message tested. An invalid one leaves the
		/// flag false, so the next valid message is tested too. On acceptance the host learns which
		/// endpoint delivered the reply.
		/// </summary>
		public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage msg, string rawMsg)
		{
			if (SubscriptionCompleted == false)
			{
				SubscriptionCompleted = IsValidSubscriptionMsg(msg, out string result);
               Console.WriteLine(result);
				if (SubscriptionCompleted)
				{
					SubscriberHost.OnSubscriptionCompleted(endpoint);
				}
			}
			else
			{
				// Once subscribed, every valid message goes straight to the host unchanged.
				SubscriberHost.OnValidIncomingMsg(msgSplitter, endpoint, msg, rawMsg);
			}
		}

		public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg)
		{
			SubscriberHost.OnMalformedIncomingMsg(msgSplitter, endpoint, rawMsg);
		}
	}
}
