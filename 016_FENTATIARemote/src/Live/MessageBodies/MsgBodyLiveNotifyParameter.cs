/*
 * Body of a parameter notification; ParameterMap starts as an empty list, so it is not null after
 * construction.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyParameter : IBody
    {
        public List<ParameterInfo> ParameterMap { get; set; }

        public MsgBodyLiveNotifyParameter()
        {
            ParameterMap = new List<ParameterInfo>();
        }
    }
}
