/*
 * Builds the listening subscriber and the per-process client instances behind their interfaces.
 * Each call creates a new, separate object.
 */
using Dispatcher.Library.Endpoints.Creators;

namespace Dispatcher.Library.Subscribers;

public static class SubscribeFactory
{
    public static ISubscriberInstance GetSubscriber(string subscribeSocketName, ISubscriberHost subscriberHost, IEndpointCreator itemCreator)
        => new SubscriberInstance(subscribeSocketName, subscriberHost, itemCreator);

    public static ISubscribedProcessInstance GetSubscribedProcess(ISubscribedProcessHost processHost, string subscribedProcessName,
        IEndpointCreator itemCreator, string subscribeSocketName)
        => new SubscribedProcessInstance(processHost, subscribedProcessName, itemCreator, subscribeSocketName);
}
