/*
 * Body whose single list MapS holds signals as SignalInfo entries, starting empty.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifySignals : IBody   
    {
        public MsgBodyLiveNotifySignals()
        {
            this.MapS = new List<SignalInfo>();
        }

        public List<SignalInfo> MapS { get; set; }
    }
}
