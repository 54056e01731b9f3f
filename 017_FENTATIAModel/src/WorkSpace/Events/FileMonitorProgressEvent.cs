/*
 * Reports counted progress within one FileMonitorEvent step as Total and Done, stored exactly as
 * passed. Nothing checks that done stays within total or that total is nonzero, so a reader
 * computing a ratio must handle zero.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.WorkSpace.Events
{
    public class FileMonitorProgressEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.FileMonitorProgressEvent";

        public FileMonitorProgressEvent(FileMonitorEvent.StepEnum step, int total, int done) : base(Name)
        {
            Step = step;
            Total = total;
            Done = done;
        }

        public FileMonitorEvent.StepEnum Step { get; internal set; }

        public int Total { get; internal set; }

        public int Done { get; internal set; }
    }
}
