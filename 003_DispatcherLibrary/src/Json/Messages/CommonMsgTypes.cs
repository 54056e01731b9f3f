/*
 * String constants for the type names of common messages: log, ping, subscribe, protocol support
 * check and quit.
 */
namespace Dispatcher.Library.Json.Messages;

public static class CommonMsgTypes
{
	public const string Log = "log";
	public const string Ping = "PingMessage";
	public const string Subscribe = "subscribe";
	public const string IsProtocolSupported = "IsProtocolSupported";
	public const string Quit = "quit";
}
