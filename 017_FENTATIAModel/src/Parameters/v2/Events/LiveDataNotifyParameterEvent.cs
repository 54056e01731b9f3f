/*
 * Event wrapping a list of ParameterInfo entries; the constructor keeps the caller's list
 * reference itself, so later changes to that list show through ParameterMap.
 */
using System.Collections.Generic;
using FENTATIA.Events;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataNotifyParameterEvent : BaseEventModel
    {
        public LiveDataNotifyParameterEvent(List<ParameterInfo> parameterMap)
            : base(Name)
        {
            ParameterMap = parameterMap;
        }

        public List<ParameterInfo> ParameterMap { get; set; }

        public static string Name = "FENTATIA.Model.Parameters.v2.Events.NotifyParamterEvent";
    }
}
