/*
 * Event model reporting whether removing protection was executed and whether the password was
 * wrong. Both flags remain settable.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ToolRemoveProtectionEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ToolRemoveProtectionEvent";

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }

        public ToolRemoveProtectionEvent(bool executed, bool wrongPassword) : base(Name)
        {
            Executed = executed;
            WrongPassword = wrongPassword;
        }
    }
}
