/*
 * Logging contract that records either a message or free text, with optional info, JSON text and
 * level.
 */
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Ixritor.Dispatcher.Library.Loggers
{
    public interface IDispatcherLogger
    {
        void LogMessage(IMessage msg, string info = "", string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO);
        void LogMessage(string info, string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO);
    }
}
