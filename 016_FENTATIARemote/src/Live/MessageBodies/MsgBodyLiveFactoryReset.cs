/*
 * Body of a live factory reset message: password state, protection flags and an action code as
 * plain ints, all left at defaults.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveFactoryReset : IBody
    {
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public int ProtectionFlags { get; set; }
        public int Action { get; set; }
        public MsgBodyLiveFactoryReset() { }
    }
}
