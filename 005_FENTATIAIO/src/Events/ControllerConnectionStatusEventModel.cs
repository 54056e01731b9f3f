/*
 * Carries a controller's connection status as a manager event, passing the static Name to the base
 * constructor. New instances start not busy, with an empty UserMessages list that callers fill
 * through the list itself. IsControllerConnected is derived from ControllerStatus, and Error
 * counts as connected because only Disconnected returns false.
 */
using System.Collections.Generic;
using FENTATIA.IO;

namespace FENTATIA.IO.Events
{
    public class ControllerConnectionStatusEventModel : ManagerEventModel
    {
        public enum ControllerConnectionStatus
        {
            Connected,
            Disconnected,
            Error
        }

        public static string Name = "UWP.IO.Events.ControllerConnectedDisconnectedEventModel";
        public ControllerConnectionStatusEventModel(ControllerConnectionStatus controllerStatus) : base(Name)
        {
            ControllerStatus = controllerStatus;
            IsControllerBusy = false;
            UserMessages = new List<string>();
        }

        public ControllerConnectionStatus ControllerStatus { get; set; }
        public bool IsControllerBusy { get; set; }
        public bool IsControllerConnected
        {
            get { return ControllerStatus != ControllerConnectionStatus.Disconnected; }
        }

        public IList<string> UserMessages { get; private set; }
    }
}
