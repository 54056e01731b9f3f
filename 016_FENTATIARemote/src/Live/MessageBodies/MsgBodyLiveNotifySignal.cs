/*
 * Body of a signal notification, with SignalMap starting as an empty list rather than null.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifySignal : IBody
    {
        public List<SignalInfo> SignalMap { get; set; }

        public MsgBodyLiveNotifySignal()
        {
            SignalMap = new List<SignalInfo>();
        }
    }
}
