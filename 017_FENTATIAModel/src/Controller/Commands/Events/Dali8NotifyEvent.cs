/*
 * Immutable event carrying a localized message, its key, a status flag and an error flag. The
 * constructor sets all four, and the base receives this class's own static Name string.
 */
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Controller.Commands.Events

{
    public class Dali8NotifyEvent : ManagerEventModel
    {

        public string LocalizedMessage {get;
            private set;}

        public string MessageKey {get;
            private set;}

        public bool IsInError {get;
            private set;}

        public bool MessageStatus { get;
            private set;}

        /// <summary>
        /// isInError is optional and defaults to false. messageStatus is required and, unlike
        /// Dali8AddDotToLastRowNotifyEvent, is not nullable.
        /// </summary>
        public Dali8NotifyEvent(string localizedMessage, string messageKey, bool messageStatus, bool isInError=false)
            : base(Name)
        {
            this.LocalizedMessage = localizedMessage;
            this.MessageKey = messageKey;
            this.MessageStatus = messageStatus;
            this.IsInError = isInError;
        }

        public static new string Name =
            "Model.Controller.Commands.Events.Dali8NotifyEvent";
    }
}
