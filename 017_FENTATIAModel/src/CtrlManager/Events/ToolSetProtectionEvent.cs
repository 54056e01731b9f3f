/*
 * Event model carrying one settable Executed flag that tells whether setting protection was
 * carried out.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ToolSetProtectionEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ToolSetProtectionEvent";

        public bool Executed { get; set; }

        public ToolSetProtectionEvent(bool executed) : base(Name)
        {
            Executed = executed;
        }
    }
}
