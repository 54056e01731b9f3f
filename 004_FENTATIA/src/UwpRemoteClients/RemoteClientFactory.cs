/*
 * Returns a new WinSCP-backed RemoteClient on every call; the caller sets its connection
 * properties.
 */
using FENTATIA.FentatiaRemoteClients;
using FENTATIA.UwpRemoteClients.WinScp;

namespace FENTATIA.UwpRemoteClients
{
    public static class RemoteClientFactory
    {
        public static IRemoteClient GetClient()
        {
            return new RemoteClient();
        }
    }
}
