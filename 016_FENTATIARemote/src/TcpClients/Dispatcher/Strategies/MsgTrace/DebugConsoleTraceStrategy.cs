/*
 * Adds nothing to the base trace strategy, so with the default no-op sink it writes nothing until
 * a TraceAction is assigned.
 */
namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.MsgTrace
{
    internal class DebugConsoleTraceStrategy<MsgType> : CustomTraceStrategy<MsgType> where MsgType : class
    {
        public DebugConsoleTraceStrategy(string? customTraceName = null, bool showRelativeTime = false) : base(customTraceName, showRelativeTime)
        {
        }
    }
}
