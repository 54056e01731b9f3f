/*
 * Signal event with no payload; subscribers recognise it only by the Name key it passes to its
 * base.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.WorkSpace.Events
{
    public class FileMonitorResetEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.FileMonitorResetEvent";

        public FileMonitorResetEvent() : base(Name)
        {
        }
    }
}
