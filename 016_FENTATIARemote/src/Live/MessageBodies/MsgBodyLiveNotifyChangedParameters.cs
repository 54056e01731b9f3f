/*
 * Body whose single list MapCP holds changed parameters as ParameterInfo entries, starting empty.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyChangedParameters : IBody   
    {
        public MsgBodyLiveNotifyChangedParameters()
        {
            this.MapCP = new List<ParameterInfo>();
        }

        public List<ParameterInfo> MapCP { get; set; }
    }
}
