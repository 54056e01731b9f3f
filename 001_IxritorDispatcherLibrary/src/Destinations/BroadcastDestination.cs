/*
 * Destination value meaning every subscribed client, the same "*" used by
 * Consts.Destinations.AllClients.
 */
namespace Ixritor.Dispatcher.Library.Destinations
{
    public static class BroadcastDestination
    {
        public const string AllClients = "*";
    }
}
