/*
 * Maintains one command socket to a controller, sends commands over it and turns the controller's
 * replies and notifications into events for the rest of the program. Setup must run first: it
 * stores the address, port and key, builds a plain or TLS socket and attaches weakly held
 * handlers. Sent commands are kept in a dictionary under their command counter until a reply with
 * that counter arrives. Incoming messages with counter zero are notifications, which are built
 * through the command factory. Both replies and notifications go through NotifyChanges, which
 * raises CommunicationChanged and updates one shared status model that is published on the event
 * service. When IsLogWriterFileEnabled is set, configuration downloads and notifications are also
 * written to semicolon-separated dump files under the log folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.Events;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.Networking;
using static FENTATIA.Remote.Networking.SocketEventArgs;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Protection;
using static FENTATIA.Localization.Keys.Controller.UserMessages.Infos;
using FENTATIA.Remote.Networking;
using ExtensionMethods = FENTATIA.Extensions.ExtensionMethods;

namespace FENTATIA.IO
{
    /// <summary>
    /// Base for concrete managers, which can override the virtual hooks for received headers,
    /// connection errors, disconnections and changes to the pending-task count. Shared state such
    /// as the socket, the pending command dictionary and the status model lives on the instance, so
    /// each manager talks to one controller at a time.
    /// </summary>
    public abstract class CommunicationManager
    {
        /// <summary>
        /// A single static logger shared by every instance and subclass.
        /// </summary>
        protected static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Resolved through the factory on every access, so each publish goes to whatever service
        /// the factory returns at that moment.
        /// </summary>
        private static FENTATIA.Events.IEventService EventSrv => FactoryEventService.GetEventService();

        /// <summary>
        /// Open dump writers keyed by message name. The dictionary is created in Setup and closed
        /// and cleared in EndOfCommunication.
        /// </summary>
        protected Dictionary<string, StreamWriter> _logFileDic { get; set; }
        /// <summary>
        /// Static, so turning dumping on or off affects every manager in the process. It is read
        /// each time a command is sent or a notification is received.
        /// </summary>
        public static bool IsLogWriterFileEnabled = false;
        /// <summary>
        /// Commands waiting for a reply, keyed by CommandCounter. Entries are added in
        /// EnqueueCommand and removed in OnSocketDataReceived once their reply has been handled.
        /// </summary>
        private readonly Dictionary<UInt32, BaseCommand> _commandsList = new Dictionary<UInt32, BaseCommand>();

        #region WORKING_VARIABLES

        /// <summary>
        /// Status model that accumulates fields from successive commands and notifications.
        /// NotifyChanges publishes the result of GetCopy on it.
        /// </summary>
        private ControllerStatusInfoEventModel _lastStatusEvent;
        /// <summary>
        /// Last connection state that was published. NotifyChanges publishes connection status
        /// events only when the incoming state differs from this value.
        /// </summary>
        private CommunicationManagerEventArgs.States _lastNotifiedStatus;
        /// <summary>
        /// Time stamp in hhmmss form, used as the file-name prefix for dump files.
        /// </summary>
        private string _startDateTime;
        private BaseCommand _lastCommand;
        /// <summary>
        /// Created by Setup, and null until Setup has run at least once.
        /// </summary>
        private ISocketClient _commandSocket;

        #endregion WORKING_VARIABLES

        #region CONSTRUCTOR
        protected CommunicationManager()
        {
        }

        /// <summary>
        /// Reports false before Setup has created a socket.
        /// </summary>
        public bool IsConnected => (_commandSocket != null) && _commandSocket.IsConnected;

        /// <summary>
        /// Reconfigures the manager for a controller. If psk is null a plain SocketClient is built,
        /// otherwise a TlsSocketClient. It must be called before ConnectToController(bool) or
        /// SendCommand, because both depend on _commandSocket.
        /// </summary>
        public void Setup(string ipAddressAsString, int configToolPort = 10000, byte[] psk = null)
        {
            // The cleaned address and the port become the defaults that ConnectToController(bool)
            // passes to CreateSocketIfNeeded.
            ControllerIpAddress = ipAddressAsString.GetCleanIpFromZero();
            ControllerIpPort = configToolPort;
            Psk = psk;

            // The handlers are detached from the old socket first, so events raised by it after it
            // has been replaced do not reach this manager.
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.RemoveHandler(_commandSocket, "Connected", OnSocketConnectionSuccess);
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.RemoveHandler(_commandSocket, "ConnectionError", OnSocketConnectionError);
            WeakEventManager<ISocketClient, DataReceiveArgs>.RemoveHandler(_commandSocket, "DataReceived", OnSocketDataReceived);
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.RemoveHandler(_commandSocket, "Disconnected", OnSocketDisconnected);

            // The previous socket and its dump files are closed before the socket is replaced.
            EndOfCommunication();

            // The socket class is fixed at this point. Later calls to ConnectToController reuse
            // this object and only pass address, port and key into it.
            _commandSocket = psk == null ? new SocketClient(false, true) : new TlsSocketClient(false, true);


            // Each Setup starts with an empty dump-writer map and a fresh status model, and treats
            // the controller as disconnected until the socket reports success.
            _logFileDic = new Dictionary<string, StreamWriter>();
            _lastStatusEvent = new ControllerStatusInfoEventModel();
            _lastNotifiedStatus = CommunicationManagerEventArgs.States.Disconnected;
            // The handlers are attached through WeakEventManager, so the socket holds only weak
            // references to this manager.
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.AddHandler(_commandSocket, "Connected", OnSocketConnectionSuccess);
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.AddHandler(_commandSocket, "ConnectionError", OnSocketConnectionError);
            WeakEventManager<ISocketClient, DataReceiveArgs>.AddHandler(_commandSocket, "DataReceived", OnSocketDataReceived);
            WeakEventManager<ISocketClient, ConnectSocketEventArgs>.AddHandler(_commandSocket, "Disconnected", OnSocketDisconnected);

            // The "hh" format is a 12-hour clock: 15:05:09 gives "030509", which is the same
            // prefix as 03:05:09.
            _startDateTime = DateTime.Now.ToString("hhmmss");
        }

        #endregion CONSTRUCTOR

        #region PUBLIC_API

        /// <summary>
        /// Connects with the address, port and key stored by Setup, and when dumpData is true asks
        /// the socket to dump its traffic.
        /// </summary>
        public virtual void ConnectToController(bool dumpData)
        {
            // The dump-file prefix is re-stamped at each connect, so the files from this session
            // carry the connect time rather than the Setup time.
            _startDateTime = DateTime.Now.ToString("hhmmss");
            UserPendingTask = 0;
            this.CreateSocketIfNeeded(_commandSocket, ControllerIpPort, ControllerIpAddress, Psk, dumpData);
        }

        /// <summary>
        /// Connects the socket created in Setup to another endpoint. It passes an empty key array
        /// and no data dumping, and does not change the stored ControllerIpAddress or
        /// ControllerIpPort.
        /// </summary>
        public virtual void ConnectToController(string ipAddress, int port)
        {
            UserPendingTask = 0;
            this.CreateSocketIfNeeded(_commandSocket, port, ipAddress, new byte[0], dumpData: false);
        }

        /// <summary>
        /// Clears the pending-task count and closes the dump files and the socket. The socket
        /// object stays in place for later reconnects.
        /// </summary>
        public virtual void DisconnectFromController()
        {
            UserPendingTask = 0;
            this.EndOfCommunication();
        }

        /// <summary>
        /// Closes every open dump writer, empties the map and disconnects the socket if it is
        /// connected. It does nothing until Setup has created both the map and the socket.
        /// </summary>
        public void EndOfCommunication()
        {
            if (_logFileDic == null)
            {
                return;
            }

            if (_commandSocket == null)
            {
                return;
            }

            // The values are copied into a list before closing, so the dictionary is not
            // enumerated while its writers are being handled.
            var toClose = _logFileDic.Values.ToList();
            foreach (var streamWriter in toClose)
            {
                streamWriter.Close();
            }

            _logFileDic.Clear();

            // Disconnect is called only while the socket reports that it is connected, so repeated
            // calls are harmless.
            if (_commandSocket.IsConnected)
            {
                _commandSocket.Disconnect();
            }
        }

        /// <summary>
        /// Accepts only BaseCommand instances. Anything else is logged as an error and dropped
        /// without being sent.
        /// </summary>
        public virtual void SendCommand(IBaseCommand cmdToSend)
        {
            var actionCommand = cmdToSend as BaseCommand;
            if (actionCommand == null)
            {
                _logger.Error("Trying to send a non BaseCommand object:" + cmdToSend);
                return;
            }

            _logger.AddTrace(actionCommand.ToString(), new[] { "IO", "SendCommand" });

            // A Controller_GetInfo carrying both an address and a port is handled specially.
            // Without the port, or with an empty address, it is sent like any other command.
            if (actionCommand is Controller_GetInfo)
            {
                var ccg = cmdToSend as Controller_GetInfo;

                // Both conditions must hold for the special path: the address is not null or
                // empty, and ControllerIpPort has a value.
                if (!string.IsNullOrEmpty(ccg.ControllerIpAddress))
                {
                    if (ccg.ControllerIpPort.HasValue)
                    {
                        // The stored address and port are replaced by the command's own values for
                        // the duration of the enqueue, then put back.
                        var backUpIp = ControllerIpAddress;
                        var backUpPort = ControllerIpPort;

                        ControllerIpAddress = ccg.ControllerIpAddress;
                        ControllerIpPort = ccg.ControllerIpPort.Value;
                        this.EnqueueCommand(ccg);

                        // Restoring the values means later calls to ConnectToController(bool)
                        // still use the address and port set by Setup.
                        ControllerIpAddress = backUpIp;
                        ControllerIpPort = backUpPort;
                        return;
                    }
                }

                this.EnqueueCommand(ccg);
                return;
            }

            this.EnqueueCommand(actionCommand);
        }

        protected virtual void OnCommandHeaderReceive(CommandHeader cmdHeader)
        {
            //nothing to do here
        }

        /// <summary>
        /// Sends through the current command socket. A null command is ignored.
        /// </summary>
        private void EnqueueCommand(BaseCommand cmdToEnqueue)
        {
            if (cmdToEnqueue != null)
            {
                this.EnqueueCommand(cmdToEnqueue, _commandSocket);
            }
        }

        /// <summary>
        /// Registers the command for reply matching, optionally dumps it, then sends it. Nothing
        /// happens if either the command or the socket is null.
        /// </summary>
        private void EnqueueCommand(BaseCommand cmdToEnqueue, ISocketClient socket)
        {
            if (cmdToEnqueue != null && socket != null)
            {
                // _lastCommand always refers to the most recently sent command.
                _lastCommand = cmdToEnqueue;
                // Dictionary.Add throws ArgumentException when the counter is already registered,
                // for example when a second command reuses the counter of one still awaiting a
                // reply. In that case the command is not sent.
                _commandsList.Add(_lastCommand.CommandCounter, _lastCommand);

                // Only Configuration_Download commands are dumped when sending. The other commands
                // sent here are not written to any file.
                if (IsLogWriterFileEnabled)
                {
                    if (cmdToEnqueue is Configuration_Download)
                    {
                        var configurationDownload = cmdToEnqueue as Configuration_Download;
                        const string keyMessages = "ConfigurationDownload";
                        if (!_logFileDic.ContainsKey(keyMessages))
                        {
                            // For a session stamped "030509" the file is <base
                            // directory>\log\030509_DUMP_MSG_ConfigurationDownload.txt.
                            // StreamWriter does not create the log folder, so that folder must
                            // already exist.
                            var filename = $"{_startDateTime}_DUMP_MSG_{keyMessages}.txt";
                            var infoLogDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\log");
                            var pathMsg = $"{infoLogDir.FullName}\\{filename}";
                            _logFileDic.Add(keyMessages, new StreamWriter(pathMsg) { AutoFlush = true });
                            // The column header is written once, when the file is created, and
                            // each later command adds one row using the same ';' separator.
                            _logFileDic[keyMessages].WriteLine(ConfigurationDownloadExtension.GetConfigStateMsgHeader(';'));
                        }

                        _logFileDic[keyMessages].WriteLine(configurationDownload.ToFormattedString(NameHelperForLog, ';'));
                    }
                }

                // The command is registered before it is sent, so a reply that arrives quickly
                // already finds its entry in _commandsList.
                _lastCommand.SendTo(socket);
            }
        }

        #endregion PUBLIC_API

        #region NOTIFICATIONS_CHANGES

        /// <summary>
        /// Raised on every NotifyChanges call, before the state comparison, so subscribers see
        /// repeated states and every command result.
        /// </summary>
        public event EventHandler<CommunicationManagerEventArgs> CommunicationChanged;

        /// <summary>
        /// Wraps a bare state with no command and no error text.
        /// </summary>
        private void NotifyChanges(CommunicationManagerEventArgs.States currentState)
        {
            var eargs = new CommunicationManagerEventArgs() { State = currentState };
            this.NotifyChanges(eargs);
        }

        /// <summary>
        /// Produces an Error state carrying the one message, which NotifyChanges copies into the
        /// published error status.
        /// </summary>
        protected void NotifyChanges(string error)
        {
            var eargs = new CommunicationManagerEventArgs() { State = CommunicationManagerEventArgs.States.Error };
            eargs.Errors.Add(error);
            this.NotifyChanges(eargs);
        }

        /// <summary>
        /// Works in three steps. It raises CommunicationChanged, then publishes a connection status
        /// event only when the state changed, and then, while the last state is Connected, copies
        /// the command's data into the status model and publishes it.
        /// </summary>
        protected void NotifyChanges(CommunicationManagerEventArgs eargs)
        {
            // The handler is invoked with no copy of the delegate taken, so subscribers that
            // remove themselves on another thread can race with this check.
            if (CommunicationChanged != null)
            {
                CommunicationChanged.Invoke(this, eargs);
            }

            // Example: going from Connected to Error publishes Error once. A second Error in a row
            // publishes nothing here, and a later Connected publishes Connected again.
            if (_lastNotifiedStatus != eargs.State)
            {
                switch (eargs.State)
                {
                    // After a new connection the model is marked as downloading the configuration
                    // until a Controller_GetHour says otherwise.
                    case CommunicationManagerEventArgs.States.Connected:
                        EventSrv.Publish(new ControllerConnectionStatusEventModel(ControllerConnectionStatusEventModel.ControllerConnectionStatus.Connected));
                        this._lastStatusEvent.IsDownloadingCfg = true;
                        break;
                    case CommunicationManagerEventArgs.States.Disconnected:
                        EventSrv.Publish(new ControllerConnectionStatusEventModel(ControllerConnectionStatusEventModel.ControllerConnectionStatus.Disconnected));
                        // Reset clears the accumulated fields, so stale values are not carried
                        // into the next connection.
                        this._lastStatusEvent.Reset();
                        break;
                    // Each error text from the event arguments is copied into the published error
                    // status.
                    case CommunicationManagerEventArgs.States.Error:
                        var errorStatus = new ControllerConnectionStatusEventModel(ControllerConnectionStatusEventModel.ControllerConnectionStatus.Error);
                        if (eargs.HasErrors)
                        {
                            foreach (var error in eargs.Errors)
                            {
                                errorStatus.UserMessages.Add(error);
                            }
                        }

                        EventSrv.Publish(errorStatus);

                        // Only the mail and SMS sending tests keep the connection status as it is
                        // after an error. Any other error, including one with no command, is
                        // followed by a nested Disconnected notification.
                        var igoreConnectionLostForCommand = true;
                        if (eargs.Command != null)
                        {
                            if (eargs.Command.CommandType == ConfiguratorCommands.Mail_SendingTest ||
                                eargs.Command.CommandType == ConfiguratorCommands.Sms_SendingTest)
                            {
                                igoreConnectionLostForCommand = false;
                            }
                        }

                        // Trace from Connected: the nested call publishes Disconnected, resets the
                        // model and sets the last state to Disconnected. When it returns, the last
                        // state is set to Error, so the final state is Error rather than
                        // Disconnected.
                        if (igoreConnectionLostForCommand)
                        {
                            this.NotifyChanges(CommunicationManagerEventArgs.States.Disconnected);
                        }
                        break;
                }

                // This update runs after the nested call, so it overwrites the Disconnected value
                // that the nested call stored.
                _lastNotifiedStatus = eargs.State;
            }

            // Command data is applied only while connected. Error and Disconnected notifications
            // update the status through the branch above and stop here.
            if (_lastNotifiedStatus != CommunicationManagerEventArgs.States.Connected)
            {
                return;
            }

            // These two flags are cleared on every connected notification. IsControllerBusy and
            // IsTestMail therefore stay true only until the next command or notification that is
            // not the one that set them.
            this._lastStatusEvent.IsControllerBusy = false;
            this._lastStatusEvent.IsTestMail = false;

            // A null command, as raised by a plain connection success, matches no case, so no
            // status model is published for it.
            switch (eargs.Command)
            {
                // Flags are taken from substrings of AdditionalInfos. For example, text containing
                // "download cfg" keeps IsDownloadingCfg true, and text without it clears the value
                // that was set on connect.
                case Controller_GetHour _:
                    var hour = eargs.Command as Controller_GetHour;
                    this._lastStatusEvent.IsTestMail = hour.AdditionalInfos.Contains("testing mail");
                    this._lastStatusEvent.IsTestSms = hour.AdditionalInfos.Contains("testing sms");
                    this._lastStatusEvent.IsDownloadingCfg = hour.AdditionalInfos.Contains("download cfg");
                    this._lastStatusEvent.CtrlDateTime = hour.ControllerTime.CurrentTime;
                    this._lastStatusEvent.CtrlOlsonTimeZone = hour.ControllerTime.OlsonTimeZone;
                    // Every branch publishes the result of GetCopy on the shared model and then
                    // returns.
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    return;
                // This is the only branch that sets IsControllerBusy, which the public
                // IsControllerBusy property then reports.
                case Notify_ControllerBusy _:
                    var busyC = eargs.Command as Notify_ControllerBusy;
                    // The controller name arrives Base64-encoded and is decoded before it is
                    // stored.
                    this._lastStatusEvent.ControllerName = Extensions.StringExtensions.FromBase64String(busyC.ControllerName);
                    this._lastStatusEvent.ToolIpPort = busyC.ToString();
                    this._lastStatusEvent.IsControllerBusy = true;
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    return;
                // Only SD card and USB devices update the model. Any other device type leaves
                // every field as it was, but the model is still published.
                case Notify_MassStorageAction _:
                    {
                        var massStorage = eargs.Command as Notify_MassStorageAction;
                        if (massStorage.MassStorageDevice.DeviceType == MassStorageState.MassStorageDevices.Device_SdCard)
                        {
                            this._lastStatusEvent.IsSDcardPresent = massStorage.MassStorageDevice.IsMounted;
                            this._lastStatusEvent.MicroSdTotalSpace = massStorage.MassStorageDevice.TotalSpace;
                            this._lastStatusEvent.MicroSdAvailableSpace = massStorage.MassStorageDevice.AvailableSpace;
                            this._lastStatusEvent.MicroSdUsedSpace = massStorage.MassStorageDevice.UsedSpace;
                        }
                        else if (massStorage.MassStorageDevice.DeviceType == MassStorageState.MassStorageDevices.Device_Usb)
                        {
                            this._lastStatusEvent.IsUsbPenPresent = massStorage.MassStorageDevice.IsMounted;
                            this._lastStatusEvent.UsbTotalSpace = massStorage.MassStorageDevice.TotalSpace;
                            this._lastStatusEvent.UsbAvailableSpace = massStorage.MassStorageDevice.AvailableSpace;
                            this._lastStatusEvent.UsbUsedSpace = massStorage.MassStorageDevice.UsedSpace;
                        }

                        EventSrv.Publish(this._lastStatusEvent.GetCopy());
                        return;
                    }
                // RS-485 termination presence is taken directly from the notification.
                case Notify_Rs485TerminationState _:
                    this._lastStatusEvent.IsRs485TerminationState = false;
                    var rsTermination = eargs.Command as Notify_Rs485TerminationState;
                    this._lastStatusEvent.IsRs485TerminationState = rsTermination.TerminationPresent;
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    return;
                // Modem fields are reset and then filled. Any modem state other than Inactive
                // counts as active.
                case Notify_ModemState _:
                    this._lastStatusEvent.ModemActive = false;
                    this._lastStatusEvent.LTEConnectivity = false;
                    this._lastStatusEvent.SignalStrenght4 = 0;
                    var modemState = eargs.Command as Notify_ModemState;
                    this._lastStatusEvent.ModemActive = modemState.ModemState != Notify_ModemState.ModemStates.Inactive;
                    this._lastStatusEvent.LTEConnectivity = modemState.LTEConnectivity;
                    this._lastStatusEvent.SignalStrenght4 = modemState.SignalStrenght4;
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    return;
                // Each interface starts as NotPresent. A value outside the three mapped states
                // therefore leaves that interface reported as NotPresent.
                case Notify_InternetState _:
                    {
                        this._lastStatusEvent.Eth0State = ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent;
                        this._lastStatusEvent.Ppp0State = ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent;
                        var internetState = eargs.Command as Notify_InternetState;

                        switch (internetState.eth0_state)
                        {
                            case Notify_InternetState.InternetConnectionStates.NotPresent:
                                this._lastStatusEvent.Eth0State = ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent;
                                break;

                            case Notify_InternetState.InternetConnectionStates.PresentAndWorking:
                                this._lastStatusEvent.Eth0State = ControllerStatusInfoEventModel.InternetConnectionStates.PresentAndWorking;
                                break;

                            case Notify_InternetState.InternetConnectionStates.PresentButWrongDns:
                                this._lastStatusEvent.Eth0State = ControllerStatusInfoEventModel.InternetConnectionStates.PresentButWrongDns;
                                break;
                        }

                        switch (internetState.ppp0_state)
                        {
                            case Notify_InternetState.InternetConnectionStates.NotPresent:
                                this._lastStatusEvent.Ppp0State = ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent;
                                break;

                            case Notify_InternetState.InternetConnectionStates.PresentAndWorking:
                                this._lastStatusEvent.Ppp0State = ControllerStatusInfoEventModel.InternetConnectionStates.PresentAndWorking;
                                break;

                            case Notify_InternetState.InternetConnectionStates.PresentButWrongDns:
                                this._lastStatusEvent.Ppp0State = ControllerStatusInfoEventModel.InternetConnectionStates.PresentButWrongDns;
                                break;
                        }

                        EventSrv.Publish(this._lastStatusEvent.GetCopy());
                        return;
                    }
                // Identity and network fields are cleared and then refilled from the reply.
                case Controller_GetInfo _:
                    {
                        this._lastStatusEvent.SystemImageRevision = string.Empty;
                        this._lastStatusEvent.ControllerIpV4Address = string.Empty;
                        this._lastStatusEvent.ModemIpV4Address = string.Empty;
                        this._lastStatusEvent.ControllerMacAddress = string.Empty;
                        // RequiresModuleSearch is true only when RequiredUserActions equals
                        // RequiresModuleSearch exactly.
                        this._lastStatusEvent.RequiresModuleSearch = false;
                        this._lastStatusEvent.ProtectionFlag = 0;

                        var ccg = eargs.Command as Controller_GetInfo;
                        this._lastStatusEvent.SystemImageRevision = ccg.SystemImageRevision;
                        this._lastStatusEvent.ControllerIpV4Address = ccg.ControllerIpV4Address;
                        this._lastStatusEvent.ModemIpV4Address = ccg.ModemIpV4Address;
                        this._lastStatusEvent.ControllerMacAddress = ccg.ControllerMacAddress;
                        this._lastStatusEvent.RequiresModuleSearch = ccg.RequiredUserActions == Controller_GetInfo.UserActions.RequiresModuleSearch;
                        this._lastStatusEvent.ProtectionFlag = ccg.ProtectionFlag;
                        this._lastStatusEvent.InfoXml = ccg.InfoXml;
                        this._lastStatusEvent.Guid = ccg.Guid;
                        this._lastStatusEvent.DisasterRecoveryRunningOperation = ccg.DisasterRecoveryRunningOperation;
                        EventSrv.Publish(this._lastStatusEvent.GetCopy());
                        return;
                    }
                // The active configuration name comes from the Configuration_GetAvailable reply.
                case Configuration_GetAvailable _:
                    this._lastStatusEvent.ActualConfiguration = string.Empty;
                    var cfga = eargs.Command as Configuration_GetAvailable;

                    this._lastStatusEvent.ActualConfiguration = cfga.ActualConfiguration;
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    return;
                // Defaults to WrongPassword and upgrades to CommandOk only when the command is in
                // the Executed state and reports Executed. If WrongPassword is also reported, it
                // wins because it is checked last.
                case Controller_ChangeProtection _:
                    this._lastStatusEvent.ProtectionExecuted = true;
                    // The same default is used when the command has not reached the Executed
                    // state.
                    this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.WrongPassword;

                    var cchangeProtection = eargs.Command as Controller_ChangeProtection;
                    if (cchangeProtection.CommandState == CommandState.Executed)
                    {
                        if (cchangeProtection.Executed)
                        {
                            this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.CommandOk;
                        }

                        // When both Executed and WrongPassword are true, the result stays
                        // WrongPassword.
                        if (cchangeProtection.WrongPassword)
                        {
                            this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.WrongPassword;
                        }
                    }

                    // ProtectionExecuted is true only in this one published model.
                    EventSrv.Publish(this._lastStatusEvent.GetCopy());
                    // The flag is cleared after publishing so that later status publications do
                    // not report the protection result again.
                    this._lastStatusEvent.ProtectionExecuted = false;

                    return;
                // Maps the controller's result code and requested action onto the status model.
                // Both are mapped only when the command is in the Executed state.
                case Protection_ExecuteAction _:
                    {
                        this._lastStatusEvent.ProtectionExecuted = true;
                        // WrongPassword remains the result for result codes not listed below, and
                        // for commands not in the Executed state.
                        this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.WrongPassword;
                        var protectionAction = eargs.Command as Protection_ExecuteAction;
                        if (protectionAction.CommandState == CommandState.Executed)
                        {
                            switch (protectionAction.ExecutionResult)
                            {
                                case Errors.CommandResult.WRONG_PASSWORD:
                                    this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.WrongPassword;
                                    break;
                                case Errors.CommandResult.PROTECTED_WITH_PASSWORD:
                                    this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.ProtectedWithPassword;
                                    break;
                                case Errors.CommandResult.SUPER_SECURITY_MODE_ACTIVE:
                                    this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.SuperSecurityModeActive;
                                    break;
                                case Errors.CommandResult.CommandExecutedOk:
                                    this._lastStatusEvent.ProtectionExecuteResult = ControllerStatusInfoEventModel.ProtectionExecute.CommandOk;
                                    break;
                            }

                            // ProtectionActionResult is not reset in this branch, so an unlisted
                            // action or a command that was not executed keeps the previous value.
                            switch (protectionAction.ProtectionAction)
                            {
                                case ProtectionActions.NoAction:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.NoAction;
                                    break;
                                case ProtectionActions.ChangeProtectionFlags:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.ChangeProtectionFlags;
                                    break;
                                case ProtectionActions.EnableChanges:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.EnableChanges;
                                    break;
                                case ProtectionActions.DisableChanges:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.DisableChanges;
                                    break;
                                case ProtectionActions.ChangePassword:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.ChangePassword;
                                    break;
                                case ProtectionActions.RemoveAll:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.RemoveAll;
                                    break;
                                case ProtectionActions.FactoryRemoveAll:
                                    this._lastStatusEvent.ProtectionActionResult = ControllerStatusInfoEventModel.ProtectionAction.FactoryRemoveAll;
                                    break;
                            }
                        }

                        EventSrv.Publish(this._lastStatusEvent.GetCopy());
                        return;
                    }
            }
        }

        #endregion

        #region SOCKET_COMMUNICATION

        /// <summary>
        /// The setters are private: they are changed only by Setup and by the temporary swap in
        /// SendCommand.
        /// </summary>
        public string ControllerIpAddress { get; private set; }
        public int ControllerIpPort { get; private set; }
        public byte[] Psk { get; private set; }
        private int LiveSignalIpPort { get; }

        /// <summary>
        /// Exceptions from setup or connect are logged and not rethrown, so callers get no direct
        /// signal. Failures reported through the socket's ConnectionError event go to
        /// OnSocketConnectionError.
        /// </summary>
        private void CreateSocketIfNeeded(ISocketClient socket, int port, string ipAddress, byte[] psk, bool dumpData)
        {
            try
            {
                // A different host forces a disconnect. With the same host and an open connection,
                // a new port or key is ignored and the socket is left as it is.
                if (socket.HostName != ipAddress)
                {
                    if (socket.IsConnected)
                    {
                        socket.Disconnect();
                    }
                }

                // Setup and connect run only on a disconnected socket, which includes one that was
                // just disconnected above.
                if (!socket.IsConnected)
                {
                    socket.SetupSocketClient(ipAddress, port, psk);

                    socket.Connect(dumpData);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Unable to create socket on {ipAddress}:{port}");
            }
        }

        /// <summary>
        /// Closes dump files and the socket, logs the endpoint and the result, and runs the
        /// subclass hook. It then notifies an Error state, which for a previously connected manager
        /// also publishes Disconnected.
        /// </summary>
        private void OnSocketConnectionError(object sender, ConnectSocketEventArgs e)
        {
            EndOfCommunication();

            var desc = $"Error connecting to: {e.IpAddress}:{e.Port} -> {e.result}";
            _logger.Error(desc);

            // The subclass hook runs before subscribers are notified of the error.
            OnSocketConnectionError(e);
            NotifyChanges(desc);
        }

        protected virtual void OnSocketConnectionError(ConnectSocketEventArgs e)
        {
            //nothing to do here
        }

        /// <summary>
        /// Publishes Connected with no command. The status model is not republished until the first
        /// reply or notification arrives.
        /// </summary>
        private void OnSocketConnectionSuccess(object sender, ConnectSocketEventArgs e)
        {
            NotifyChanges(CommunicationManagerEventArgs.States.Connected);
        }

        /// <summary>
        /// Clears pending tasks and dump files, notifies Disconnected and runs the subclass hook.
        /// Exceptions are logged and not rethrown, so a failure in any step does not escape the
        /// socket's event.
        /// </summary>
        private void OnSocketDisconnected(object sender, ConnectSocketEventArgs e)
        {
            try
            {
                // Pending tasks are cleared first, so handlers of the notification already see
                // IsUserTasksPending as false.
                UserPendingTask = 0;
                this.EndOfCommunication();
                NotifyChanges(CommunicationManagerEventArgs.States.Disconnected);
                OnSocketDisconnection(e);
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }

        protected virtual void OnSocketDisconnection(ConnectSocketEventArgs e)
        {
            //nothing to do here
        }

        /// <summary>
        /// Routes each received message by its command counter. Counter zero means a controller
        /// notification, and any other counter is matched against _commandsList. All exceptions are
        /// logged and swallowed.
        /// </summary>
        private void OnSocketDataReceived(object sender, DataReceiveArgs e)
        {
            try
            {
                // The subclass hook sees the header of every message, including notifications that
                // are later dropped.
                var receivedCmdHeader = BaseCommand.ReadCommandHeaderFrom(e.Message, e.MessageLen);
                OnCommandHeaderReceive(receivedCmdHeader);

                //This is a notify command
                if (receivedCmdHeader.CommandCounter == 0)
                {
                    // A command type the factory cannot build yields null, and the message is
                    // ignored.
                    var cmdIn = CommandFactory.GetEmptyCommand(receivedCmdHeader.CommandType);
                    if (cmdIn == null)
                    {
                        return;
                    }

                    // The notification is filled from the raw message, dumped if enabled, and then
                    // cloned for subscribers.
                    cmdIn.ReadReplyFrom(e.Message, e.MessageLen);

                    if (IsLogWriterFileEnabled)
                    {
                        this.GetCommandForLog(cmdIn);
                    }

                    // A null clone ends processing with no notification.
                    var cmdClone = cmdIn.GetFullClone();

                    if (cmdClone == null)
                    {
                        return;
                    }

                    // A successful notification is reported as Connected with the command
                    // attached, which drives the status-model update in NotifyChanges.
                    if (cmdClone.ExecutionResult == Errors.CommandResult.CommandExecutedOk)
                    {
                        this.NotifyChanges(new CommunicationManagerEventArgs()
                        {
                            Command = cmdClone,
                            State = CommunicationManagerEventArgs.States.Connected
                        });
                    }
                    else
                    {
                        var errState = new CommunicationManagerEventArgs() { Command = cmdClone, State = CommunicationManagerEventArgs.States.Error };
                        var notifyControllerBusy = cmdClone as Notify_ControllerBusy;
                        // A busy notification with IsBooting set gets the localized booting
                        // message. Any other failure gets the localized result code.
                        if (notifyControllerBusy != null && notifyControllerBusy.IsBooting)
                        {
                            var message = ControllerIsBooting.Localize(null);
                            errState.AddError(message);
                            _logger.Warn(message);
                        }
                        else
                        {
                            errState.AddError(cmdClone.ExecutionResult.Localize());
                            _logger.Warn(cmdClone.ExecutionResult.Localize());
                        }

                        this.NotifyChanges(errState);
                    }
                }
                else
                {
                    //If the dictonary contains a key for this ID this mean that a command has been sended with the request of a reply.
                    if (!_commandsList.ContainsKey(receivedCmdHeader.CommandCounter))
                    {
                        // A reply whose counter was never registered, or was already handled, is
                        // dropped.
                        return;
                    }

                    // The stored command object itself is filled with the reply, so the sender's
                    // instance also sees the result.
                    var lastActionCmd = _commandsList[receivedCmdHeader.CommandCounter];
                    lastActionCmd.ReadReplyFrom(e.Message, e.MessageLen);

                    _logger.AddTrace($"Received a reply [valid command counter]: {lastActionCmd.ToString()}",
                        new[] { "IO", "OnSocketDataReceived" });

                    // A null clone returns before the Remove below, so the command stays
                    // registered under its counter.
                    var actionClone = lastActionCmd.GetFullClone();
                    if (actionClone == null)
                    {
                        return;
                    }

                    // A successful reply is published as Connected with the cloned command
                    // attached.
                    if (lastActionCmd.ExecutionResult == Errors.CommandResult.CommandExecutedOk)
                    {
                        this.NotifyChanges(new CommunicationManagerEventArgs()
                        {
                            Command = actionClone,
                            State = CommunicationManagerEventArgs.States.Connected
                        });
                    }
                    else
                    {
                        //here we got an pre-defined error, so we don't have to close connection; in this case the controller takes the cmd and return an error; so we need to keep the connection open to get the next pending cmd if exists
                        var curande = new CommunicationManagerEventArgs();
                        // The same localized text goes into both UserInfoMessage and the error
                        // list.
                        curande.UserInfoMessage = lastActionCmd.ExecutionResult.Localize();
                        curande.Command = actionClone;
                        curande.Errors.Add(lastActionCmd.ExecutionResult.Localize());
                        curande.State = CommunicationManagerEventArgs.States.Error;

                        this.NotifyChanges(curande);
                    }

                    // Removing the entry only after notifying means a second reply with the same
                    // counter arriving during notification would still find it.
                    _commandsList.Remove(lastActionCmd.CommandCounter);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        #endregion SOCKET_COMMUNICATION

        #region DEBUG_LOCALIZATION

        /// <summary>
        /// Passed to the formatted dump rows. The header rows for notification files are written
        /// with null instead.
        /// </summary>
        public INameHelper NameHelperForLog { get; set; }

        #endregion

        /// <summary>
        /// Reflects the status model, which is cleared by any later connected notification and by
        /// Reset on disconnect.
        /// </summary>
        public bool IsControllerBusy => _lastStatusEvent.IsControllerBusy;

        #region LOG_WRITER

        /// <summary>
        /// Appends a row to a per-type dump file for notification commands. Other commands are
        /// ignored here.
        /// </summary>
        private void GetCommandForLog(BaseCommand baseCmd)
        {
            if (baseCmd is NotifyBase)
            {
                var notifyBase = baseCmd as NotifyBase;
                // The file key is the type name with the notification namespace prefix removed.
                // For example, Notify_ModemState gives <base
                // directory>\log\030509_DUMP_MSG_Notify_ModemState.txt for a session stamped
                // "030509".
                var name = notifyBase.GetType().ToString();
                name = name.Replace("FENTATIA.IO.RemoteCommands.Notifications.", "");
                if (!_logFileDic.ContainsKey(name))
                {
                    var filename = $"{_startDateTime}_DUMP_MSG_{name}.txt";
                    var infoLogDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\log");
                    var pathMsg = $"{infoLogDir.FullName}\\{filename}";
                    _logFileDic.Add(name, new StreamWriter(pathMsg) { AutoFlush = true });
                    // A header row is written when the file is first opened in this session, and
                    // every later notification of that type adds one row.
                    _logFileDic[name].WriteLine(notifyBase.ToFormattedStringHeader(null, ';'));
                }

                _logFileDic[name].WriteLine(notifyBase.ToFormattedString(NameHelperForLog, ';'));
            }
        }
        #endregion

        /// <summary>
        /// Serializes setters of UserPendingTask. The getter reads the field without taking this
        /// lock.
        /// </summary>
        private readonly object _lockObjPending = new object();
        private int _userPendingTask;

        /// <summary>
        /// Count of user tasks in progress. It is reset to zero on connect, on disconnect and when
        /// the socket drops.
        /// </summary>
        public int UserPendingTask
        {
            get => _userPendingTask;
            set
            {
                // Compare, clamp and notify happen under the lock, so two setters cannot
                // interleave their hook calls.
                lock (_lockObjPending)
                {
                    if (_userPendingTask != value)
                    {
                        _userPendingTask = value;

                        // Negative values clamp to zero. From 2, setting -1 stores 0 and calls the
                        // hook with 0. From 0, setting -1 passes the inequality check, clamps back
                        // to 0 and still calls the hook with 0.
                        if (_userPendingTask < 0)
                        {
                            _userPendingTask = 0;
                        }

                        // The hook runs inside the lock, so an override that sets UserPendingTask
                        // from another thread would block until it returns.
                        this.OnUserPendingTaskSetValue(_userPendingTask);
                    }
                }
            }
        }

        /// <summary>
        /// Called with the stored value after clamping, never with a negative one.
        /// </summary>
        protected virtual void OnUserPendingTaskSetValue(int setValue)
        {
            //nothing to do here
        }

        /// <summary>
        /// True only when at least one task is counted.
        /// </summary>
        public bool IsUserTasksPending => UserPendingTask > 0;

        /// <summary>
        /// Renders each byte as two lowercase hex digits with no separator: {0x0A, 0xFF} gives
        /// "0aff". An empty array gives an empty string, and a null array throws
        /// NullReferenceException at ba.Length.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
            {
                // The "x2" format pads single digits with zero, so every byte always takes exactly
                // two characters.
                hex.AppendFormat("{0:x2}", b);
            }

            return hex.ToString();
        }
    }
}
