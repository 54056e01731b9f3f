/*
 * Event model reporting whether an unlock was executed and whether the password was wrong. Both
 * flags remain settable after construction.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ToolUnlockEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ToolUnlockEvent";

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }

        public ToolUnlockEvent(bool executed, bool wrongPassword) : base(Name)
        {
            Executed = executed;
            WrongPassword = wrongPassword;
        }
    }
}
