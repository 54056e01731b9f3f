using Ixritor.Dispatcher.Library.Common;

namespace Ixritor.Dispatcher.Library.Endpoints
{
	/// <summary>
	/// IEndpointServer only runs and instantiate server endpoints that will wait for
	/// clients to connect to the same named pipe. The list of servers is handled by the
	/// upper layer, the IDispatcherHostManager.
	/// </summary>
	public interface IRawEndpointServerPool : IRawEndpointPool
	{
		/// <summary>
		/// The pipe name that every server instance in the pool listens on.
		/// </summary>
		string EndpointName { get; }
	}
}
