/*
 * Lets code outside the library get an IEndpointCreator without seeing the internal
 * EndpointCreator class. The two optional delegates, null by default, go straight to its
 * constructor.
 */
using System;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Creators;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;

namespace Ixritor.Dispatcher.Library.Endpoints
{
    public static class EndpointFactory
    {
        public static IEndpointCreator GetEndpointCreator(Func<String, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> createServerPoolAction = null,
            Func<String, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> createClientEndpointAction = null)
        {
            return new EndpointCreator(createServerPoolAction, createClientEndpointAction);
        }
    }
}
