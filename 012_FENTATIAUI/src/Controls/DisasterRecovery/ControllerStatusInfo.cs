using System;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Controls.DisasterRecovery
{
    public class ControllerStatusInfo
    {
        private static IEventService EvtService
        {
            get
            {
                return FactoryEventService.GetEventService();
            }
        }

        private int _eventId;

        /// <summary>
        /// Starts listening events of type ControllerStatusInfoEventModel coming from
        /// the underlaying board and call eventCallback when event have been raised.
        /// </summary>
        /// <param name="eventCallback"></param>
        public void Subscribe(Action<IEventArgs> eventCallback)
        {
            // The subscription id is kept for Unsubscribe. Calling Subscribe again overwrites the
            // stored id, so the earlier subscription can no longer be removed through this object.
            _eventId = EvtService.Subscribe(eventCallback, "UWP.IO.Events.ControllerStatusInfoEventModel", BaseEventFilter.FilterRules.Match);
        }
        /// <summary>
        /// Unsubscribes a listener previously registered.
        /// </summary>
        public void Unsubscribe()
        {
            // An id of zero or less means nothing is registered. Unsubscribe is a no-op then, and
            // can be called repeatedly.
            if (_eventId <= 0)
                return;

            EvtService.UnSubscribe(_eventId);
            // The id is reset so that a second Unsubscribe does not call the service again.
            _eventId = 0;
        }

        /// <summary>
        /// Sends a ControllerGetInfo message
        /// </summary>
        public void SendRequest()
        {
            (InstallationCommunicationManager.GetInstance()).SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }
    }
}
