/*
 * Body whose single list MapSF holds status function entries as ParameterInfo, starting empty.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyStatusFunctions : IBody   
    {
        public MsgBodyLiveNotifyStatusFunctions()
        {
            this.MapSF = new List<ParameterInfo>();
        }

        public List<ParameterInfo> MapSF { get; set; }
    }
}
