/*
 * Splits subscription handling from its owner: the subscriber sends subscribe and unsubscribe
 * requests and tracks completion, while the host supplies the client and listener socket names,
 * the reconnect flag, the item creator for endpoints, and receives the completion callback along
 * with forwarded messages.
 */
using Ixritor.Dispatcher.Library.Cores.Creators;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter;
using System.Threading;

namespace Ixritor.Dispatcher.Library.Cores.ClientSubscribers
{
	public interface IClientSubscriber : IMsgSplitterHost
	{
		void ReinitSubscription();
		void SendSubscription(CancellationToken cancelToken);
		void SendUnsubscription(CancellationToken cancelToken);
		bool SubscriptionCompleted { get; }
	}
	public interface IClientSubscriberHost : IMsgSplitterHost
	{
		string ClientName { get; }
		string ListenerSocketName { get; }
		bool AutoReconnect { get; }
		IDispatcherClientHost ClientHost { get; }
		ICoreItemCreator ItemCreator { get; }

		void OnSubscriptionCompleted(IDispatcherRawEndpoint endpoint);
	}
}
