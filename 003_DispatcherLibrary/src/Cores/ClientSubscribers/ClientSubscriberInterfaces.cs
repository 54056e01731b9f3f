/*
 * Declares both sides of a client subscription: a subscriber that sends subscribe and unsubscribe
 * messages under a cancellation token, and a host that supplies names, reconnect choice, client
 * host and item creator. Both extend IMsgSplitterHost, so both receive split incoming messages as
 * valid or malformed.
 */
using System.Threading;

using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Strategies.MsgSplitter;

namespace Dispatcher.Library.Cores.ClientSubscribers;

public interface IClientSubscriber : IMsgSplitterHost
{
	bool SubscriptionCompleted { get; }
	void ReinitSubscription();
	void SendSubscription( CancellationToken cancelToken );
	void SendUnsubscription( CancellationToken cancelToken );
}

public interface IClientSubscriberHost : IMsgSplitterHost
{
	string ClientName { get; }
	string ListenerSocketName { get; }
	bool AutoReconnect { get; }
	IDispatcherClientHost ClientHost { get; }
	ICoreItemCreator ItemCreator { get; }

	/// <summary>
	/// Called with the raw endpoint on which the subscription finished.
	/// </summary>
	void OnSubscriptionCompleted( IDispatcherRawEndpoint endpoint );
}
