/*
 * Hands out the dispatcher clients by interface, returning each client class's Instance so that
 * callers depend only on the interfaces.
 */
using FENTATIA.Remote.TcpClients.Dispatcher;

namespace FENTATIA.Remote.TcpClients
{
    public static class DispatcherClientFactory
    {
        public static IRemoteDispatcherClient GetRemoteDispatcherClient()
        {
            // The plain TCP client implements IRemoteDispatcherClient.
            return RemoteDispatcherJsonClient.Instance as IRemoteDispatcherClient;
        }

        public static IRemoteDispatcherByteClient GetRemoteDispatcherByteClient()
        {
            return RemoteDispatcherByteClient.Instance;
        }

        public static IRemoteDispatcherTlsClient GetTlsRemoteDispatcherClient()
        {
            return RemoteDispatcherTlsClient.Instance;
        }

        public static IInterProcessDispatcherClient GetInterProcessDispatcherClient()
        {
            return InterProcessDispatcherClient.Instance;
        }
    }
}
