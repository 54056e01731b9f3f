/*
 * Asks legacy controllers one at a time for their identity and writes each answer into an
 * InfoDevice. UpdateDevices subscribes to the communication manager's CommunicationChanged event.
 * For each device still named with the legacy placeholder, it clears the device, reconnects to its
 * IP, sends a get-info command and waits up to 1.5 seconds on a ManualResetEvent. The handler
 * matches a Controller_GetInfo reply to a device by IP, fills it in and signals the wait. The
 * handler is detached in a finally block and again in the finalizer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery
{
    ///<summary>
    /// This class contains the necessary methods to get the InfoDevice
    /// of a legacy device
    ///</summary>
    internal class InfoDeviceLegacy
    {
        /// <summary>
        /// Read once at construction; used both to connect and to build the get-info command.
        /// </summary>
        private readonly int _controllerIpPort;
        /// <summary>
        /// Only devices with this name are queried; a reply that still carries this name leaves
        /// IsValid unchanged.
        /// </summary>
        private const string _legacyName = "TestServer";

        /// <summary>
        /// Starts unsignalled; the handler sets it when a get-info reply arrives.
        /// </summary>
        private readonly ManualResetEvent _receiveInfoEvent;
        /// <summary>
        /// Held in a field so the event handler can find the device a reply belongs to.
        /// </summary>
        private IList<InfoDevice> _devicesToUpdate;

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public InfoDeviceLegacy()
        {
            _controllerIpPort = Communication.ControllerIpPort;
            // The handler is attached only while UpdateDevices runs, so the singleton's event does
            // not keep this instance alive afterwards.

            _receiveInfoEvent = new ManualResetEvent(false);
        }

        ~InfoDeviceLegacy()
        {
            Communication.CommunicationChanged -= Communication_CommunicationChanged;
        }

        #region Public Methods

        public void UpdateDevices(IList<InfoDevice> devicesToUpdate)
        {
            _devicesToUpdate = devicesToUpdate;
            // Subscribed before the loop so the reply to the first command is not missed; the
            // finally block detaches it even if a call throws.
            Communication.CommunicationChanged += Communication_CommunicationChanged;
            try
            {

           
            foreach (var deviceToUpdate in _devicesToUpdate.Where(dev => dev.Name == _legacyName))
            {
                // Clearing first means a device that never answers ends with an empty name, MAC
                // and firmware, not stale values.
                ResetDevice(deviceToUpdate);

                // Reset before sending, so a signal left by the previous device's reply cannot end
                // this wait early.
                _receiveInfoEvent.Reset();
                Communication.DisconnectFromController();
                Communication.ConnectToController(deviceToUpdate.IpAddress.ToString(), _controllerIpPort);
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo(deviceToUpdate.IpAddress.ToString(), _controllerIpPort));

                // On timeout the return value is ignored and the loop moves on to the next device.
                _receiveInfoEvent.WaitOne(1500);
                Communication.EndOfCommunication();
            }
            }
            finally
            {
                Communication.CommunicationChanged -= Communication_CommunicationChanged;
            }
        }
        #endregion

        #region Events

        internal InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();
        internal Installation.Installation Installation => Model.Installation.Installation.GetInstance();

        private void Communication_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // A notification with errors but no command is a failure report; its errors are only
            // traced.
            if (e.Command == null && e.HasErrors)
            {
                if (e.Errors == null)
                    return;

                foreach (var error in e.Errors)
                {
                    _logger.Trace(error);
                }
            }
            else if (e.Command is Controller_GetInfo)
            {
                var getInfoData = e.Command as Controller_GetInfo;
                // Matching compares IP strings, so the first device in the list with that address
                // is the one updated.
                var devToUpdate = _devicesToUpdate.FirstOrDefault(d => d.IpAddress.ToString() == getInfoData.ControllerIpAddress);
                if (devToUpdate != null)
                    UpdateDevice(devToUpdate, getInfoData);

                // Set even when no device matched, so any get-info reply releases the waiting
                // loop.
                _receiveInfoEvent.Set();
            }
        }

        #endregion

        #region Private Methods

        private static void UpdateDevice(InfoDevice devToUpdate, Controller_GetInfo fieldInfo)
        {
             
            devToUpdate.Name = fieldInfo.ControllerName;

            devToUpdate.MacAddress = fieldInfo.ControllerMacAddress;

            devToUpdate.IsDhcp = fieldInfo.IsDHCPActive;

            // With exactly two space-separated parts the second is the firmware, e.g. "X 1.2"
            // gives "1.2"; otherwise the whole string is kept.
            var versionSplit = fieldInfo.SystemImageRevision.Split(' ');
            devToUpdate.Firmware = versionSplit.Length == 2 ? fieldInfo.SystemImageRevision.Split(' ')[1] : fieldInfo.SystemImageRevision;

            
            //Valid only if not detected as a test server

            if (devToUpdate.Name != _legacyName)
                devToUpdate.IsValid = true;

            // The Contains check is case-sensitive; any revision without BACNET becomes IG_MODBUS.
            devToUpdate.ModelName = fieldInfo.SystemImageRevision.Contains("BACNET") ? ModelNames.IG_BACNET : ModelNames.IG_MODBUS;
            

          
            devToUpdate.IsLegacy = true;
        }

        /// <summary>
        /// Clears only the fields that a reply refills; IsValid, ModelName and IsLegacy keep their
        /// old values.
        /// </summary>
        private static void ResetDevice(InfoDevice dev)
        {

            dev.Name = string.Empty;
            dev.MacAddress = string.Empty;
            dev.IsDhcp = false;
            dev.Firmware = string.Empty;
           
        }

        #endregion
    }
}
