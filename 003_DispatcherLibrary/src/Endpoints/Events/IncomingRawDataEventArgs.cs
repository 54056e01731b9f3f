/*
 * Event data carrying the raw bytes received by an endpoint along with that endpoint.
 */
namespace Dispatcher.Library.Endpoints.Events
{
	internal class IncomingRawDataEventArgs : RawEndpointEventArgs
	{
		public byte[] DataBytes { get; private set; }

		public IncomingRawDataEventArgs(IDispatcherRawEndpoint instance, byte[] dataBytes) : base(instance)
		{
			DataBytes = dataBytes;
		}
	}
}
