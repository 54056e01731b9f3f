using System;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;

namespace Ixritor.Dispatcher.Library.Endpoints.Creators
{
	/// <summary>
	/// IEndpointCreator lets the Dispatcher core and the Client core have
	/// no reference to the actual type of Endpoint implementation they use.
	/// </summary>
	public interface IEndpointCreator
	{
		/// <summary>
		/// Factory delegates taking a name, a data handler and a state handler. They must be set
		/// before any core uses them.
		/// </summary>
		Func<string, IIncomingDataStrategy, IStateChangeStrategy, IRawEndpointServerPool> CreateServerPool { get; set; }

		Func<string, IIncomingDataStrategy, IStateChangeStrategy, IDispatcherRawEndpoint> CreateClientEndpoint { get; set; }
	}
}
