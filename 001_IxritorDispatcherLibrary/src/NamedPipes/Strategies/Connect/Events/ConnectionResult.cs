/*
 * Result of a pipe connection attempt: cancelled, connected or not connected.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.Connect.Events
{
 internal enum ConnectionResult { Canceled, Connected, NotConnected };
}
