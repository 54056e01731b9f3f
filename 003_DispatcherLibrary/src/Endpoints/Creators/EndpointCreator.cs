/*
 * Holds the two factory delegates that build listening server pools and client endpoints. Each
 * takes a name, an incoming-data strategy and a state-change strategy. Either delegate may be null
 * and can be replaced after construction. DispatcherClientCore calls CreateServerPool to build its
 * listener.
 */
using System;
using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.Endpoints.Creators
{
	internal class EndpointCreator : IEndpointCreator
	{
		public EndpointCreator(Func<string, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> createServerPoolAction = null,
			Func<string, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> createClientEndpointAction = null)
		{
			CreateServerPool = createServerPoolAction;
			CreateClientEndpoint = createClientEndpointAction;
		}
		
		public Func<string, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> CreateServerPool { get; set; }
		public Func<string, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> CreateClientEndpoint { get; set; }
	}
}
