/*
 * An NLog target that writes nothing itself: each event the logging rules route here is passed to
 * EventReceived subscribers, or dropped when none are attached.
 */
namespace FENTATIA.UI.Logs
{
    using NLog;
    using NLog.Targets;

    public class MemoryEventTarget : Target
    {
        public event System.Action<LogEventInfo> EventReceived;

        protected override void Write(LogEventInfo logEvent)
        {
            if (this.EventReceived != null)
            {
                this.EventReceived(logEvent);
            }
        }
    }
}
