/*
 * Event model carrying a single settable Locked flag that gives the lock state.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ToolNotifyLockEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ToolNotifyLockEvent";

        public bool Locked { get; set; }

        public ToolNotifyLockEvent(bool locked) : base(Name)
        {
            Locked = locked;
        }
   }
}
