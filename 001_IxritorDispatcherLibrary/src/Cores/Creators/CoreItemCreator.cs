/*
 * Settable holder for the subscribe socket name and endpoint factory, read-only through
 * ICoreItemCreator.
 */
using Ixritor.Dispatcher.Library.Endpoints.Creators;

namespace Ixritor.Dispatcher.Library.Cores.Creators
{
	public class CoreItemCreator : ICoreItemCreator
	{
		public string SubscribeSocketName { get; set; }
		public IEndpointCreator EndpointCreator { get; set; }
    }
}
