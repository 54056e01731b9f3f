/*
 * Three sending roles. The sender prepares, forwards, sends or queues messages and writes queued
 * ones. Its host supplies ids and the process name through IMessageSource and hears of each send
 * success, send failure and endpoint fault. The wrapper exposes the sending calls without the
 * prepare and forward steps.
 */
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.MessageHelpers;

public interface IMessageSender
{
	IMessage PrepareMessageToSend( IMessage msg );
	/// <summary>
	/// Sends raw JSON text as it stands, together with a message whose header information describes
	/// it but which has no body.
	/// </summary>
	void ForwardMessage( string rawJsonMsg , IMessage msgInfoNoBody );
	void SendMessage( IMessage msg );
	/// <summary>
	/// Builds and sends an error to a destination, optionally as a reply to an earlier message.
	/// </summary>
	void SendErrorMessage( string destination , string errorTitle , string errorDetails , IMessage asReplyTo = null );
	void AppendMessageToSend( IMessage msg );
	void TryWriteNextMessage();
	bool HasMessagesToSend { get; }
}

public interface IMessageSenderHost : IMessageSource
{
	void OnSendMsgSucceeded( IMessageSender sender , IMessage succeededMsg , string rawMsg );
	void OnSendMsgFailed( IMessageSender sender , IMessage failedMsg , string rawMsg );
	void OnEndpointFault( IMessageSender sender );
}

public interface IMessageSenderWrapper
{
	void SendMessage( IMessage msg );
	void SendErrorMessageTo( string destination , string errorTitle , string errorDetails , IMessage asReplyTo = null );
	void AppendMessageToSend( IMessage msg );
	void TryWriteNextMessage();
	bool HasMessagesToSend { get; }
}
