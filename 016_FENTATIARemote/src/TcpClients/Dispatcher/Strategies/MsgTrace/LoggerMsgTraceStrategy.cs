using FENTATIA.Extensions;
using NLog;
using System.Diagnostics.CodeAnalysis;
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    /// <summary>
    /// Data handler class, purpose to trace the sent/received messages via Logger to facilitate the debug process.
    /// </summary>
    internal class LoggerMsgTraceStrategy : CustomTraceStrategy<IMessage>
    {
        private readonly static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// An empty description falls back to the generated CustomTrace_ name.
        /// </summary>
        public LoggerMsgTraceStrategy(string? logDescription = null) : base(logDescription)
        {
            {
                string[] tags = new string[] { CustomTraceName };
                // Every trace line is tagged with the trace name.
                TraceAction = logOutput =>
                {
                    _logger.AddTrace(logOutput, tags);
                };
            }

            // Disable showing sent/received messages
            TraceLogSent = null;
            TraceLogReceivedLowLevel = null;
            // Must come after TraceAction is assigned, because assigning TraceAction resets all
            // five delegates. Only the SentLowLevel and Notified delegates stay active.
            TraceLogDecoded = null;
        }
    }
}
