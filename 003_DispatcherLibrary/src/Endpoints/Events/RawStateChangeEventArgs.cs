/*
 * Event data carrying the endpoint state an endpoint moved into along with that endpoint.
 */
namespace Dispatcher.Library.Endpoints.Events
{
	internal class RawStateChangeEventArgs : RawEndpointEventArgs
	{
		public EndpointState State { get; private set; }

		public RawStateChangeEventArgs(IDispatcherRawEndpoint instance, EndpointState state) : base(instance)
		{
			State = state;
		}
	}
}
