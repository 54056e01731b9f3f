/*
 * Body whose single list MapSM holds status module entries as ParameterInfo, starting empty.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyStatusModules : IBody   
    {
        public MsgBodyLiveNotifyStatusModules()
        {
            this.MapSM = new List<ParameterInfo>();
        }

        public List<ParameterInfo> MapSM { get; set; }
    }
}
