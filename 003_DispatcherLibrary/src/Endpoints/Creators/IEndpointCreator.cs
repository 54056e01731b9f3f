/*
 * Holds two settable factory delegates that each take a name and the incoming-data and
 * state-change strategies. One returns a server endpoint pool and the other returns a single
 * client endpoint.
 */
using System;

using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.Endpoints.Creators;

public interface IEndpointCreator
{
	Func<string , IIncomingDataStrategy , IStateChangeStrategy , IRawEndpointServerPool> CreateServerPool { get; set; }
	Func<string , IIncomingDataStrategy , IStateChangeStrategy , IDispatcherRawEndpoint> CreateClientEndpoint { get; set; }
}
