/*
 * One subscribed process as seen by the host: it runs, sends through the wrapper members, forwards
 * raw JSON unchanged, and can send an error back to itself. It is known by its subscribed name and
 * endpoint name.
 */
using Ixritor.Dispatcher.Library.Common;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.MessageHelpers;

namespace Ixritor.Dispatcher.Library.Subscribers
{
	public interface ISubscribedProcessInstance : IMessageSenderWrapper, IRunnable
	{
		void ForwardMessage(string rawJsonMsg, IMessage msgInfoNoBody);
		void SendErrorMessageToSelf(string errorTitle, string errorDetails, IMessage asReplyTo = null);

		#region readonly dictionary properties
		string SubscribedName { get; }
		string EndpointName { get; }
		#endregion
	}
}
