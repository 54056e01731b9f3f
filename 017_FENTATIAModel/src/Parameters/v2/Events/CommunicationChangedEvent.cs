/*
 * Event carrying a connect or disconnect state, published under the fixed Name string that the
 * constructor hands to BaseEventModel; State is set only there.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class CommunicationChangedEvent : BaseEventModel
    {
        public static string Name = "FENTATIA.Model.Parameters.v2.Events.CommunicationChangedEvent";
        public enum StateEnum
        {
            Connect = 0,
            Disconnect = 1
        }

        public StateEnum State { get; private set; }

        public CommunicationChangedEvent(StateEnum state) : base(Name)
        {
            State = state;
        }
    }
}
