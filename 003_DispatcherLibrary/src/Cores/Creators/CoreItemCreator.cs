/*
 * Holds the socket name used for subscribing and the factory that creates endpoints on it.
 */
using Dispatcher.Library.Endpoints.Creators;

namespace Dispatcher.Library.Cores.Creators
{
    public class CoreItemCreator : ICoreItemCreator
    {
        public string SubscribeSocketName { get; set; }
        public IEndpointCreator EndpointCreator { get; set; }
    }
}
