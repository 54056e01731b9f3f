/*
 * Subset of the sender contract exposed by objects that wrap a sender. Error messages take an
 * explicit destination and may be marked as a reply to an earlier message.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1;
using Ixritor.Dispatcher.Library.Cores;

namespace Ixritor.Dispatcher.Library.MessageHelpers
{
	public interface IMessageSenderWrapper
	{
		//interface allowing operating with the embedded MessageSender
		void SendMessage(IMessage msg);
		void SendErrorMessageTo(string destination, string errorTitle, string errorDetails, IMessage asReplyTo = null);

		void AppendMessageToSend(IMessage msg);
		void TryWriteNextMessage();
		bool HasMessagesToSend { get; }
	}
}
