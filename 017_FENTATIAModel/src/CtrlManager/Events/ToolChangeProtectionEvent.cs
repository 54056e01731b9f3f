/*
 * Event model reporting whether a protection change was executed and whether the password was
 * wrong. Both flags are set by the constructor and remain settable.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ToolChangeProtectionEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ToolChangeProtectionEvent";

        public bool Executed { get; set; }
        public bool WrongPassword { get; set; }

        public ToolChangeProtectionEvent(bool executed, bool wrongPassword) : base(Name)
        {
            Executed = executed;
            WrongPassword = wrongPassword;
        }
   }
}
