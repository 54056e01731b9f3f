/*
 * Event model bundling the outcome of a protection query: whether the password was wrong, whether
 * password protection is on, and two raw integers, ProtectionFlags and Action, kept exactly as
 * passed. All four properties stay settable after construction.
 */
using System;
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Events
{
    public class ProtectionEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.CntrlManager.Events.ProtectionEvent";
        public ProtectionEvent(
            bool wrongPassword,
            bool protectedWithPassword,
            int protectionFlags,
            int action) : base(Name)
        {
            WrongPassword = wrongPassword;
            ProtectedWithPassword = protectedWithPassword;
            ProtectionFlags = protectionFlags;
            Action = action;
        }


        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public int ProtectionFlags { get; set; }
        public int Action { get; set; }
    }
}
