/*
 * Defines the destination value "*" as the shared constant AllClients.
 */
namespace Dispatcher.Library.Destinations;

public static class BroadcastDestination
{
	public const string AllClients = "*";
}
