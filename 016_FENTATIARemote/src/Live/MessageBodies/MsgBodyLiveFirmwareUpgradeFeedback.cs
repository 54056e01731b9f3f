/*
 * Body reporting firmware upgrade feedback; Executed is set to false at construction.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveFirmwareUpgradeFeedback : IBody
    {
        public bool Executed { get; set; }
        public MsgBodyLiveFirmwareUpgradeFeedback()
        {
            Executed = false;
        }
    }
}
