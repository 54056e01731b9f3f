/*
 * Provides a logger that does nothing: one lazily created instance whose two LogMessage overloads
 * discard every call.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Dispatcher.Library.Loggers;
internal class EmptyLogger : IDispatcherLogger
{
    private static readonly Lazy<IDispatcherLogger> _instance = new(() => new EmptyLogger());
    public static IDispatcherLogger Instance { get => _instance.Value; }
    protected EmptyLogger() { }
    public void LogMessage(IMessage msg, string info = "", string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO) { }
    public void LogMessage(string info, string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO) { }
}
