/*
 * Body whose single list MapP holds parameters as ParameterInfo entries, starting empty.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyParameters : IBody   
    {
        public MsgBodyLiveNotifyParameters()
        {
            this.MapP = new List<ParameterInfo>();
        }

        public List<ParameterInfo> MapP { get; set; }
    }
}
