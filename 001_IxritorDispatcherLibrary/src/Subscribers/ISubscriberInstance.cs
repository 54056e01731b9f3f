using Ixritor.Dispatcher.Library.Common;
using Ixritor.Dispatcher.Library.Endpoints.Creators;

namespace Ixritor.Dispatcher.Library.Subscribers
{
	/// <summary>
	/// Serves client subscriptions through endpoints made by the creator it holds.
	/// </summary>
	public interface ISubscriberInstance : IRunnable
	{
		//interface allowing to instantiate the correct Endpoints types, and to serve client subscribers
		IEndpointCreator ItemCreator { get; }
	}
}
