/*
 * Outcome of a pipe connection attempt: canceled, connected or not connected.
 */
namespace Dispatcher.Library.NamedPipes.Strategies.Connect.Events;

enum ConnectionResult
{
	Canceled,
	Connected,
	NotConnected,
}
