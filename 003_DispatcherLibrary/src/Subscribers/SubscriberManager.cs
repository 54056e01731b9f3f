/*
 * Subscriber side: a runnable subscriber exposes its endpoint creator. Its host receives invalid
 * subscription messages with an error text, new subscriptions with process and socket names,
 * unsubscriptions, and stop requests carried by a quit message.
 */
using Dispatcher.Library.Common;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Creators;
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.Subscribers;

public interface ISubscriberHost
{
	void OnInvalidSubscriptionMsg( ISubscriberInstance subscriber , string errorDescription , string rawMsg );
	void OnNewSubscription( ISubscriberInstance subscriber , string subscribeProcessName , string subscribeSocketName , IMessage subscribeMsg );
	void OnUnsubscription( ISubscriberInstance subscriber , string unsubscribeProcessName , IMessage unsubscribeMsg );
	void OnHostStopRequest( ISubscriberInstance subscriber , IMessage quitMsg , string rawMsg );
}

public interface ISubscriberInstance : IRunnable
{
	IEndpointCreator ItemCreator { get; }
}
