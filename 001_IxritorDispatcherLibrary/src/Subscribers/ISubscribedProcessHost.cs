/*
 * Callbacks from a subscribed process to its owner: each passes the process instance, plus the
 * message and its raw text where one exists, for incoming valid or malformed messages, send
 * success or failure, and endpoint connect, disconnect or fault. The owner is also the message
 * source for ids and the process name.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using Ixritor.Dispatcher.Library.MessageHelpers;

namespace Ixritor.Dispatcher.Library.Subscribers
{
	public interface ISubscribedProcessHost : IMessageSource
	{
		void OnValidIncomingMsg(ISubscribedProcessInstance receiverProcess, IMessage incomingMsg, string rawMsg);
		void OnMalformedIncomingMsg(ISubscribedProcessInstance receiverProcess, string rawMsg);
		void OnSendMsgSucceeded(ISubscribedProcessInstance senderProcess, IMessage succeededMsg, string rawMsg);
		void OnSendMsgFailed(ISubscribedProcessInstance senderProcess, IMessage failedMsg, string rawMsg);
		void OnProcessEndpointConnected(ISubscribedProcessInstance process);
		void OnProcessEndpointDisconnected(ISubscribedProcessInstance process);
		void OnProcessEndpointFault(ISubscribedProcessInstance process);
	}
}
