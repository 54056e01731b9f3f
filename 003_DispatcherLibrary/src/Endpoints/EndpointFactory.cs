/*
 * Public entry point for building an IEndpointCreator from the pool and client-endpoint factory
 * delegates. Both are optional and may be left null.
 */
using System;
using Dispatcher.Library.Endpoints.Creators;
using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.Endpoints
{
	public static class EndpointFactory
	{
		public static IEndpointCreator GetEndpointCreator(
			Func<string, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> createServerPoolAction = null,
			Func<string, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> createClientEndpointAction = null)
		{
			return new EndpointCreator(createServerPoolAction, createClientEndpointAction);
		}
	}
}
