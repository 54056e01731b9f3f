/*
 * Body of a status notification whose StatusMap holds ParameterInfo entries and starts as an empty
 * list.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveNotifyStatus : IBody
    {
        public List<ParameterInfo> StatusMap { get; set; }

        public MsgBodyLiveNotifyStatus()
        {
            StatusMap = new List<ParameterInfo>();
        }
    }
}
