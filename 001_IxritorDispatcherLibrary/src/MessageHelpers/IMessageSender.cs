/*
 * Outgoing message contract: messages are prepared, sent directly or queued with
 * AppendMessageToSend and written one at a time by TryWriteNextMessage while HasMessagesToSend is
 * true. Raw JSON can be forwarded as is.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;

namespace Ixritor.Dispatcher.Library.MessageHelpers
{
	public interface IMessageSender
	{
		IMessage PrepareMessageToSend(IMessage msg);
		void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody);
		void SendMessage(IMessage msg);
		void SendErrorMessage(string destination, string errorTitle, string errorDetails, IMessage asReplyTo = null);
		void AppendMessageToSend(IMessage msg);
		void TryWriteNextMessage();
		bool HasMessagesToSend { get; }
	}

	/// <summary>
	/// The host is also the message source, so it supplies ids and the process name, and it hears
	/// about each send outcome and endpoint faults.
	/// </summary>
	public interface IMessageSenderHost : IMessageSource
	{
		void OnSendMsgSucceeded(IMessageSender sender, IMessage succeededMsg, string rawMsg);
		void OnSendMsgFailed(IMessageSender sender, IMessage failedMsg, string rawMsg);
		void OnEndpointFault(IMessageSender sender);
	}

}
