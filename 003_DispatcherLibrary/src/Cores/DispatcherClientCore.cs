/*
 * Runs a dispatcher client that listens through a server pool made by ItemCreator, subscribes
 * through an IClientSubscriber, and sends through a MessageSender. Run builds and starts the
 * listener pool, then queues the first subscription. OnSubscriptionCompleted stores the endpoint,
 * rebinds the sender to it and flushes pending output. On disconnect or fault the core either
 * resubscribes (AutoReconnect) or raises a stop request. Endpoint and MsgSender are shared state
 * and are always replaced together, so the sender never points at a different endpoint than the
 * core. Stop relies on Run having run first, because Run creates the task helper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dispatcher.Library.Common;
using Dispatcher.Library.Cores.ClientSubscribers;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Cores.Strategies;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Strategies.MsgSplitter;
using Dispatcher.Library.Loggers;
using Dispatcher.Library.MessageHelpers;

namespace Dispatcher.Library.Cores
{
	//All calls within DispatcherClientCore are expected to be synchronous unless stated otherwise
	internal class DispatcherClientCore : IDispatcherClientCore,
		IExternallyRunnable,
		IMessageSenderWrapper,
		IInternalClientCore,
		IClientSubscriberHost,
		IMsgSplitterHost,
		IMessageSenderHost,
		IMessageSource
	{
		protected IClientSubscriber Subscriber;
		protected IDispatcherRawEndpoint Endpoint;
		/// <summary>
		/// Shared by all instances; each new core takes the current value and then increments it,
		/// so numbering starts at 0.
		/// </summary>
		private static int InstanceCount;

		#region Publics

		/// <summary>
		/// Field initializers run before the constructor body, so the constructor can already use
		/// this number to build a default name.
		/// </summary>
		public int InstanceNumber { get; private set; } = InstanceCount++;
		public bool AutoReconnect { get; set; } = true;

		public DispatcherClientCore(string clientName, 
			ICoreItemCreator itemCreator, 
			IDispatcherClientHost clientHost, 
			IEnumerable<IJsonBodyDecoder> bodyDecoders, 
			IClientSubscriber subscriber = null,
			IDispatcherLogger logger = null)
		{
			// A null or empty name falls back to a numbered default, e.g. the third unnamed core
			// becomes "DispatcherClient#2".
			ClientName = string.IsNullOrEmpty(clientName)
				? $"DispatcherClient#{InstanceNumber}"
				: clientName;
			
			ClientHost = clientHost;
			
			BodyDecoders = bodyDecoders;
			ItemCreator = itemCreator;
			
			Logger = logger ?? DispatcherLoggerFactory.GetEmptyLogger();

			// When no subscriber is given, the default one gets this core as its host.
			Subscriber = subscriber ?? new DefaultClientSubscriber(this);
			Endpoint = null;

			// The sender starts with no endpoint. OnSubscriptionCompleted later swaps in a copy
			// bound to the real endpoint.
			MsgSender = new MessageSender(this, Endpoint);
		}

		protected IDispatcherLogger Logger { get; private set; }
		public string ClientName { get; private set; }

		public string ListenerSocketName
		{
			get { return ClientName + ".Listener"; }
		}

		/// <summary>
		/// False both before the first subscription completes and after a reset, because Endpoint
		/// is null in those cases.
		/// </summary>
		public bool IsConnected
		{
			get { return Endpoint != null && Endpoint?.State == EndpointState.ConnectedAndRunning; }
		}

		#endregion Publics

		#region ICoreSubscriber

		/// <summary>
		/// Drops the current endpoint and rebinds the sender to none before resubscribing. The new
		/// endpoint arrives through OnSubscriptionCompleted. The subscriber is reinitialised before
		/// the new subscription is sent.
		/// </summary>
		public void ResetSubscription()
		{
			Endpoint = null;
			MsgSender = MessageSender.CloneWithUpdatedEndpoint(MsgSender as MessageSender, Endpoint);

			Subscriber.ReinitSubscription();
			Subscriber.SendSubscription(CancelToken);
		}

		public bool SubscriptionCompleted
		{
			get { return Subscriber.SubscriptionCompleted; }
		}

		public void Unsubscribe()
		{
			Subscriber.SendUnsubscription(CancelToken);
		}
		
		#endregion ICoreSubscriber

		#region IDispatcherClientCore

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

		#endregion IDispatcherClientCore

		#region IClientSubscriberHost

		public string HostName
		{
			get { return ClientName; }
		}

		#endregion IClientSubscriberHost

		#region IMsgSplitterHost
		
		public void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage msg, string rawMsg)
		{
			OnIncomingValidMsgAction?.Invoke(endpoint, msg, rawMsg);
		}

		public void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg)
		{
			OnIncomingMalformedMsgAction?.Invoke(endpoint, rawMsg);
		}

		/// <summary>
		/// Order matters here: the old sender is captured, the new endpoint is stored, a sender
		/// clone bound to it replaces the old one, and only then are any pending messages written.
		/// </summary>
		public void OnSubscriptionCompleted(IDispatcherRawEndpoint endpoint)
		{
			var sender = MsgSender as MessageSender;

			Endpoint = endpoint;
			MsgSender = MessageSender.CloneWithUpdatedEndpoint(sender, Endpoint);
			
			MsgSender.TryWriteNextMessage();
		}

		#endregion IMsgSplitterHost

		/// <summary>
		/// Completes only when the listener pool's task ends, which normally happens when the token
		/// passed in, or Stop, cancels it.
		/// </summary>
		public async Task Run(CancellationToken? cancelToken = null)
		{
			_taskHelper = new RunnableTaskHelper(cancelToken);
			var initializedDecoders = BodyDecoders.AddCommonDecodersIfMissing();

			// The pool uses a message splitter to decode incoming data, and
			// ClientCoreListenStrategy, bound to this core, to handle state changes.
			ListenerPool = ItemCreator.EndpointCreator.CreateServerPool.Invoke(
				ListenerSocketName,
				new MsgSplitterStrategy(Subscriber, initializedDecoders, true),
				new ClientCoreListenStrategy(this)
			);

			// For a client named "Alpha", the pool is named "Alpha.Listener".
			ListenerPool.PoolName = ListenerSocketName;

			// The pool runs on the thread pool, so the subscription below can be queued while it
			// starts.
			var serverTask = Task.Run(() => ListenerPool.Run(CancelToken), CancelToken);

			Subscriber.SendSubscription(CancelToken); //queue the first subscription read/write

			await Task.WhenAll(serverTask);
		}
		
		private RunnableTaskHelper _taskHelper;
		/// <summary>
		/// Returns CancellationToken.None until Run has created the task helper.
		/// </summary>
		private CancellationToken CancelToken
		{
			get { return _taskHelper?.CancelToken ?? CancellationToken.None; }
		}
		
		/// <summary>
		/// Needs Run to have been called, since _taskHelper is only assigned there.
		/// </summary>
		public void Stop()
		{
			
			_taskHelper.StopAllTasks();
		}

		/// <summary>
		/// Id generation and the process name both come from the client host.
		/// </summary>
		public long GetNextId()
		{
			return ClientHost.GetNextId();
		}

		public string GetProcessName()
		{
			return ClientHost.GetProcessName();
		}

		#region MessageHelpers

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
		
		public bool HasMessagesToSend
		{
			get { return MsgSender.HasMessagesToSend; }
		}

		/// <summary>
		/// Send results are reported to the user callbacks with this core as the source, not the
		/// sender.
		/// </summary>
		public void OnSendMsgSucceeded(IMessageSender sender, IMessage succeededMsg, string rawMsg)
		{
			OnSendMsgSucceededAction?.Invoke(this, succeededMsg, rawMsg);
		}

		public void OnSendMsgFailed(IMessageSender sender, IMessage failedMsg, string rawMsg)
		{
			OnSendMsgFailedAction?.Invoke(this, failedMsg, rawMsg);
		}

		public void OnEndpointFault(IMessageSender sender)
		{
			OnEndpointFault();
		}

		public void OnEndpointConnected()
		{
			OnEndpointConnectedAction?.Invoke(this);
		}

		/// <summary>
		/// The user callback runs first, then the core either reconnects or asks to stop.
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
			OnStopClientRequest?.Invoke(this);
		}
		
		/// <summary>
		/// With AutoReconnect true, which is the default, the subscription is reset and resent.
		/// Otherwise OnStopClientRequest is raised and the core itself stops nothing.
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

		#endregion MessageHelpers
	}
}
