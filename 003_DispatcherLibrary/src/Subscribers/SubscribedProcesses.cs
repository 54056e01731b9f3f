/*
 * Models subscribed processes. Each instance runs, sends, queues and forwards messages, and is
 * known by a subscribed name and an endpoint name. A host supplies message ids and receives, per
 * instance, every incoming valid or malformed message, every send outcome and every endpoint
 * connect, disconnect or fault. A list holds the instances, which can be looked up, added or
 * replaced by subscribed name.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

using Dispatcher.Library.Common;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.MessageHelpers;

using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Subscribers;

public interface ISubscribedProcessHost : IMessageSource
{
	void OnValidIncomingMsg( ISubscribedProcessInstance receiverProcess , IMessage incomingMsg , string rawMsg );
	void OnMalformedIncomingMsg( ISubscribedProcessInstance receiverProcess , string rawMsg );
	void OnSendMsgSucceeded( ISubscribedProcessInstance senderProcess , IMessage succeededMsg , string rawMsg );
	void OnSendMsgFailed( ISubscribedProcessInstance senderProcess , IMessage failedMsg , string rawMsg );

	void OnProcessEndpointConnected( ISubscribedProcessInstance process );
	void OnProcessEndpointDisconnected( ISubscribedProcessInstance process );
	void OnProcessEndpointFault( ISubscribedProcessInstance process );
}

public interface ISubscribedProcessInstance : IMessageSenderWrapper , IRunnable
{
	string SubscribedName { get; }
	string EndpointName { get; }
	/// <summary>
	/// Passes raw JSON on unchanged along with a bodiless message that carries its header
	/// information.
	/// </summary>
	void ForwardMessage( string rawJsonMsg , IMessage msgInfoNoBody );
	/// <summary>
	/// Sends an error to this process itself, optionally as a reply, unlike SendErrorMessageTo,
	/// which takes a destination.
	/// </summary>
	void SendErrorMessageToSelf( string errorTitle , string errorDetails , IMessage asReplyTo = null );
}

public interface ISubscribedProcessList : ICollection<ISubscribedProcessInstance>
{
	ISubscribedProcessInstance ProcessByName( string subscribedName );
	/// <summary>
	/// Stores newItem under subscribedName whether or not an entry with that name already exists.
	/// </summary>
	ISubscribedProcessInstance AddOrReplace( string subscribedName , ISubscribedProcessInstance newItem );
}
