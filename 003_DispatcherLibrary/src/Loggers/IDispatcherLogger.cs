using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Dispatcher.Library.Loggers;

/// <summary>
/// Logger with two overloads, one for a full message and one for plain text. Both take optional
/// JSON text and a level that defaults to INFO.
/// </summary>
public interface IDispatcherLogger
{
	void LogMessage( IMessage msg , string info = "" , string json = "" , MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO );
	void LogMessage( string info , string json = "" , MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO );
}
