/*
 * Strategy hooks passed to the endpoint factories: one receives incoming bytes with their
 * endpoint, the other receives an endpoint's new state.
 */
namespace Dispatcher.Library.Endpoints.Strategies;

public interface IIncomingDataStrategy
{
	void ManageIncomingDataFrom( IDispatcherRawEndpoint instance , byte[] dataBytes );
}

public interface IStateChangeStrategy
{
	void ReactToStateChangeOf( IDispatcherRawEndpoint instance , EndpointState state );
}
