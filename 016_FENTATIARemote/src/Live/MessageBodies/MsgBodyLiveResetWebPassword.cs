/*
 * Body of a web password reset: the user name comes from the constructor, alongside an Executed
 * result and the same password and protection fields as the other live bodies.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveResetWebPassword : IBody
    {
        public bool Executed { get; set; }
        public string UserName { get; set; }
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public int ProtectionFlags { get; set; }
        public int Action { get; set; }
        public MsgBodyLiveResetWebPassword(string userName)
        {
            UserName = userName;
        }
    }
}
