/*
 * Immutable event carrying a single command text. The constructor sets it and passes this class's
 * static Name string to ManagerEventModel.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events
{
    public class Dali8ExecutedMessageNotifyEvent : ManagerEventModel
    {

        public string CommandTextToNotify {get;
            private set;}

        public Dali8ExecutedMessageNotifyEvent(string commandTextToNotify)
            : base(Name)
        {
            this.CommandTextToNotify = commandTextToNotify;
        }

        public static new string Name =
            "Model.Controller.Commands.Events.Dali8ExecutedMessageNotifyEvent";
    }
}
