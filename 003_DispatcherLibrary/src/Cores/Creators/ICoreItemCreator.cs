/*
 * Exposes, read-only, the socket name used for subscribing and the endpoint creator used to build
 * endpoints.
 */
using Dispatcher.Library.Endpoints.Creators;
using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.Cores.Creators;

public interface ICoreItemCreator
{
	string SubscribeSocketName { get; }
	IEndpointCreator EndpointCreator { get; }
}
