/*
 * Immutable event carrying text to append, an optional status and an error-log marker. All three
 * are set once by the constructor, which passes this class's own static Name to the
 * ManagerEventModel constructor.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events
{
    public class Dali8AddDotToLastRowNotifyEvent : ManagerEventModel
    {

        public string TextToAdd {get;
            private set;}

        public bool IsErrorLog {get;
            private set;}

        /// <summary>
        /// Nullable, so null is accepted here, unlike the non-nullable MessageStatus of
        /// Dali8NotifyEvent.
        /// </summary>
        public bool? MessageStatus { get;
            private set;}

        /// <summary>
        /// When isErrorLog is left out, the event is created with IsErrorLog false.
        /// </summary>
        public Dali8AddDotToLastRowNotifyEvent(string textToAdd, bool? messageStatus, bool isErrorLog=false)
            : base(Name)
        {
            this.TextToAdd = textToAdd;
            this.IsErrorLog = isErrorLog;
            this.MessageStatus = messageStatus;
        }

        public static new string Name =
            "Model.Controller.Commands.Events.Dali8AddDotToLastRowNotifyEvent";
    }
}
