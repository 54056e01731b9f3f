/*
 * Read-only view of the subscribe socket name and the factory that builds endpoints.
 */
using Ixritor.Dispatcher.Library.Endpoints.Creators;

namespace Ixritor.Dispatcher.Library.Cores.Creators
{
	public interface ICoreItemCreator
	{
		string SubscribeSocketName { get; }
		IEndpointCreator EndpointCreator { get; }
	}
}
