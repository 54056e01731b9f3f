using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies;
using System;

namespace Ixritor.Dispatcher.Library.Loggers
{
    internal class EmptyLogger : IDispatcherLogger
    {
        /// <summary>
        /// Lazy's default mode creates the single instance once, even when first accessed from
        /// several threads at once.
        /// </summary>
        private static readonly Lazy<IDispatcherLogger> _instance = new Lazy<IDispatcherLogger>(() =>
        {
            return new EmptyLogger();
        });

        /// <summary>
        /// Gets the instance of the empty logger. This implementation is a singleton synchronized implementation
        /// </summary>
        public static IDispatcherLogger Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// protected contructor. This class is singleton
        /// </summary>
        protected EmptyLogger() { }

        /// <summary>
        /// Both overloads ignore every argument, so a null message or any log level is accepted and
        /// nothing is written.
        /// </summary>
        public void LogMessage(IMessage msg, string info = "", string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO) { }
        public void LogMessage(string info, string json = "", MsgBodyLog.LogLevel logLevel = MsgBodyLog.LogLevel.INFO) { }
    }
}
