using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Ixritor.Dispatcher.Library.Subscribers
{
	/// <summary>
	/// The ISubscriberHost interface allows a subscriber instance to advertise other
	/// components on what's happening without having to know exactly who's
	/// there to get the message. This interface should be implemented
	/// by the class which starts this class instance.
	/// </summary>
	public interface ISubscriberHost
	{
		/// <summary>
		/// Raw text is passed along because an invalid message may not decode.
		/// </summary>
		void OnInvalidSubscriptionMsg(ISubscriberInstance subscriber, string errorDescription, string rawMsg);
		/// <summary>
		/// The socket name is the client's listener, where the host will send messages for it.
		/// </summary>
		void OnNewSubscription(ISubscriberInstance subscriber, string subscribeProcessName, string subscribeSocketName, IMessage subscribeMsg);
		void OnUnsubscription(ISubscriberInstance subscriber, string unsubscribeProcessName, IMessage unsubscribeMsg);
		/// <summary>
		/// Triggered by a quit message.
		/// </summary>
		void OnHostStopRequest(ISubscriberInstance subscriber, IMessage quitMsg, string rawMsg);
	}
}
