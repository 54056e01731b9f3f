/*
 * Body for preparing a firmware upgrade, holding only the Executed flag.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLivePrepareFirmwareUpgrade : IBody
    {
        public bool Executed { get; set; }
        public MsgBodyLivePrepareFirmwareUpgrade()
        {
        }
    }
}
