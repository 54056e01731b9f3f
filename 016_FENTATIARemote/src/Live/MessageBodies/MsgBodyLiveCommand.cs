using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Turns the controller's live data on or off.
    /// </summary>
    public class MsgBodyLiveCommand : IBody
    {
        public MsgBodyLiveCommand(bool onOff)
        {
            OnOff = onOff;
        }

        public bool OnOff { get; set; }
    }
}
