/*
 * Static entry points that build a subscriber and a per-process subscription and return them
 * through their interfaces, so callers never name the internal SubscribedProcessInstance. Each
 * passes its arguments unchanged to a constructor, and both constructors create their endpoints
 * through itemCreator straight away.
 */
using System.Collections.Concurrent;
using Ixritor.Dispatcher.Library.Endpoints.Creators;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using Ixritor.Dispatcher.Library.Json;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Ixritor.Dispatcher.Library.Subscribers
{
    public static class SubscribeFactory
    {
        public static ISubscriberInstance GetSubscriber( string subscribeSocketName, ISubscriberHost subscriberHost, IEndpointCreator itemCreator)
        {
            return new SubscriberInstance( subscribeSocketName, subscriberHost, itemCreator );
        }

        public static ISubscribedProcessInstance GetSubscribedProcess(
            ISubscribedProcessHost processHost, 
            string subscribedProcessName,
            IEndpointCreator itemCreator,
            string subscribeSocketName
            )
        {
            return new SubscribedProcessInstance(processHost, subscribedProcessName, itemCreator, subscribeSocketName );
        }
    }
}
