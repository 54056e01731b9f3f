/*
 * Contract for a client's core. It runs as an IExternallyRunnable, sends through the
 * IMessageSenderWrapper members, and exposes connection and subscription state. The host side
 * reads its creator, listener pool and body decoders and may call Unsubscribe. The upper layer
 * sets callbacks for incoming valid or malformed messages, send success or failure, endpoint
 * connect, disconnect and fault, and stop requests. Each callback receives either the endpoint or
 * the core itself, so one handler can serve several cores.
 */
using System;
using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Cores.Creators;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.MessageHelpers;
using Ixritor.Dispatcher.Library.Common;

namespace Ixritor.Dispatcher.Library.Cores
{
	public interface IDispatcherClientCore : IExternallyRunnable, IMessageSenderWrapper
	{
		#region interface to easily get various properties about this Client Core
		int InstanceNumber { get; }

		string ClientName { get; }

		string ListenerSocketName { get; }

		bool IsConnected { get; }

		/// <summary>
		/// Settable, unlike the other state properties, so reconnection can be turned on or off
		/// while the core exists.
		/// </summary>
		bool AutoReconnect { get; set; }

		bool SubscriptionCompleted { get; }
		#endregion
		#region interface to let the child class (IDispatcherClientHost) instance interact with this ClientCore instance

		void Unsubscribe();

		IDispatcherClientHost ClientHost { get; }

		IEnumerable<IJsonBodyDecoder> BodyDecoders { get; }

		ICoreItemCreator ItemCreator { get; }

		IRawEndpointServerPool ListenerPool { get; }

						#endregion
		#region interface to let the upper layer (IDispatcherClientHost) use this dispatcher client 

		Action<IDispatcherRawEndpoint, IMessage, string> OnIncomingValidMsgAction { get; set; }
		Action<IDispatcherRawEndpoint, string> OnIncomingMalformedMsgAction { get; set; }

		Action<IDispatcherClientCore, IMessage, string> OnSendMsgSucceededAction { get; set; }
		Action<IDispatcherClientCore, IMessage, string> OnSendMsgFailedAction { get; set; }

		Action<IDispatcherClientCore> OnEndpointConnectedAction { get; set; }
		Action<IDispatcherClientCore> OnEndpointDisconnectedAction { get; set; }

		Action<IDispatcherClientCore> OnEndpointFaultAction { get; set; }

		Action<IDispatcherClientCore> OnStopClientRequest { get; set; }
		#endregion
	}

	/// <summary>
	/// Kept internal, so only code in this library can call these connect, disconnect, fault and
	/// stop notifications on a core.
	/// </summary>
	internal interface IInternalClientCore : IDispatcherClientCore
	{
		void OnEndpointConnected();
		void OnEndpointDisconnected();
		void OnEndpointFault();
		void OnClientStopRequest();
	}
}
