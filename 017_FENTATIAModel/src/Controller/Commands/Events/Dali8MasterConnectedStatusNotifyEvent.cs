/*
 * Immutable event carrying a single true/false master status. The constructor passes this class's
 * static Name to the ManagerEventModel base.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events
{
    public class Dali8MasterConnectedStatusNotifyEvent : ManagerEventModel
    {

        public bool MasterStatus { get;
            private set;}

        public Dali8MasterConnectedStatusNotifyEvent(bool masterStatus)
            : base(Name)
        {
            this.MasterStatus = masterStatus;
        }

        public static new string Name =
            "Model.Controller.Commands.Events.Dali8MasterConnectedStatusNotifyEvent";
    }
}
