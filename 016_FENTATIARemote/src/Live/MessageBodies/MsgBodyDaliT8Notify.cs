using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Notification of a DALI type 8 gateway; Message is the gateway's JSON text, decoded by the
    /// receiver.
    /// </summary>
    public class MsgBodyDaliT8Notify : IBody
    {
        public string Message { get; set; }
    }
}
