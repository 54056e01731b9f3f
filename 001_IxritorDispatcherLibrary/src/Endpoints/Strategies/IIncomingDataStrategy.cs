/*
 * Receives the raw bytes read by an endpoint together with the endpoint they came from.
 */
namespace Ixritor.Dispatcher.Library.Endpoints.Strategies
{
    public interface IIncomingDataStrategy
    {
        void ManageIncomingDataFrom(IDispatcherRawEndpoint instance, byte[] dataBytes);
    }
}
