/*
 * Holds the two factory delegates that create either a server pool or a client endpoint from a
 * name plus a data strategy and a state strategy.
 */
using System;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;

namespace Ixritor.Dispatcher.Library.Endpoints.Creators
{
    internal class EndpointCreator : IEndpointCreator
    {
        /// <summary>
        /// Both delegates are stored as given, null included, and either can be replaced later
        /// through its public setter.
        /// </summary>
        public EndpointCreator(Func<String, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> createServerPoolAction = null,
                    Func<String, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> createClientEndpointAction = null)
        {

            CreateServerPool = createServerPoolAction;
            CreateClientEndpoint = createClientEndpointAction;
        }

        public Func<string, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> CreateServerPool { get; set; }

        public Func<string, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> CreateClientEndpoint { get; set; }
    }
}
