/*
 * Called with the endpoint and its new state each time the state changes.
 */
namespace Ixritor.Dispatcher.Library.Endpoints.Strategies
{
    public interface IStateChangeStrategy
    {
		void ReactToStateChangeOf(IDispatcherRawEndpoint instance, EndpointState state);
	}
}
