/*
 * Runs the disaster-recovery page. It keeps the controller's state (connection, clock, time zone,
 * storage devices and running operation) and pushes it into four child panel view models: backup,
 * recover, server and logs. Two handlers feed it. OnEventPublished takes controller status-info
 * and connection-status events, and OnRemoteDispatcherDataReceived takes dispatcher replies, which
 * it tells apart by the type of their body. Both handlers recompute the shared DisasterEnableOp
 * flag and copy it to every attached panel, so the panels enable or disable their commands
 * together. The constructor subscribes, sends the first requests and starts a ten-second refresh
 * timer; BeforeClose saves settings and removes those subscriptions.
 */
namespace FENTATIA.UI.Controls.DisasterRecovery
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;
    using Dispatcher.Library.Json.Messages;
    using Common;
    using DevExpress.Mvvm;
    using Events;
    using Extensions;
    using FENTATIA.Extensions;
    using Helpers;
    using IO;
    using IO.Events;
    using Localization.Keys;
    using Model.Configurations;
    using Model.Installation;
    using Model.Management.DisasterRecovery;
    using Model.Management.DisasterRecovery.Tokens;
    using PanelBackup;
    using PanelRecover;
    using PanelServer;
    using Remote;
    using Remote.DisasterRecovery;
    using Remote.DisasterRecovery.MessageBodies;
    using Remote.TcpClients;
    using Remote.TcpClients.Dispatcher;
    using Remote.TcpClients.Dispatcher.Events;
    using DisasterRecoveryKey = FENTATIA.Localization.Keys.Windows.DisasterRecovery;

    #endregion USING DIRECTIVES

    /// <summary> UcDisasterRecoveryViewModel. </summary>
    public class UcDisasterRecoveryViewModel : BaseViewModel
    {
        /// <summary> The event model controller connection status id. </summary>
        private readonly Int32 _eventServiceControllerConnectionStatusEventModelId;

        /// <summary> The temporary logs list. </summary>
        private List<LogInfo> TmpLogsList;

        /// <summary> The controller timer. </summary>
        public DispatcherTimer timer = new DispatcherTimer();

        /// <summary> The ControllerConnected. </summary>
        private Boolean _ControllerConnected;

        /// <summary> Backup/Restore button enabled. </summary>
        private Boolean _DisasterEnableOp;

        /// <summary> The Settings. </summary>
        private UserInterfaceOption _settings;

        /// <summary> The Data Ora CTRL. </summary>
        private Boolean _DataOraCTRL;

        /// <summary> The Operation String. </summary>
        private String _RunningOperationDesc;

        /// <summary> The Abort Command. </summary>
        private Boolean _AbortCmdEnable;

        /// <summary> The Service Enabled. </summary>
        private Boolean _ServiceEnabled;

        /// <summary> The Remote Enabled. </summary>
        private Boolean _RemoteEnabled;

        /// <summary> Index of the selected tap. </summary>
        private Int32 _DsSelectedTab;

        /// <summary> The Available Space. </summary>
        private UInt64 _AvailableSpace;

        /// <summary> The Backup View Model. </summary>
        private UcPanelBackupViewModel _pnlBackupViewModel;

        /// <summary> The Recover View Model. </summary>
        private UcPanelRecoverViewModel _pnlRecoverViewModel;

        /// <summary> The Server View Model. </summary>
        private UcPanelServerViewModel _pnlServerViewModel;

        /// <summary> The Logs View Model. </summary>
        private UcPanelLogsViewModel _pnlLogsViewModel;

        /// <summary> The controller date/time. </summary>
        private DateTime _ControllerDT;

        /// <summary> The controller time zone. </summary>
        private String _ControllerOlsonTimeZone;

        /// <summary> The controller IP. </summary>
        private String _ControllerIP;


        /// <summary> Event service. </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary> (Immutable) The current installation. </summary>
        private static Installation CurrInstallation => Installation.GetInstance();


        /// <summary> Initializes a new instance of the <see cref="UcDisasterRecoveryViewModel" /> class. </summary>
        public UcDisasterRecoveryViewModel()
        {
            // Starting state: the controller clock has not been seeded into the backup panel, the
            // first tab is selected and no free space is known. The last-operation list is empty,
            // so the status handler has no summary to show until the backup log reply arrives.
            this.DataOraCTRL = false;
            this.DsSelectedTab = 0;
            this.AvailableSpace = 0;
            this.TmpLogsList = new List<LogInfo>();
            // subscribe to ControllerStatusInfo events
            this.ControllerGetInfo.Subscribe(this.OnEventPublished);
            // request a refresh
            this.ControllerGetInfo.SendRequest();
            // The connection flag and IP are read once here. After this, only connection-status
            // events change ControllerConnected, and only GetControllerIP reads the IP again.
            this.ControllerConnected = CurrInstallation.CommunicationManager.IsConnected;
            this.ControllerIP = CurrInstallation.CommunicationManager.ControllerIpAddress;
            if (!this.ControllerConnected)
            {
                // A disconnected controller shows the not-connected text from the start. Each
                // status event clears this text and sets it again if the controller is still
                // disconnected.
                this.RunningOperationDesc = DisasterRecoveryKey.ControllerNotConnected.Localize();
            }
            // Setting true and then false raises two change notifications and leaves the flag
            // false, so bound controls start disabled until a status event decides. No panel is
            // updated here because none is attached to a fresh instance.
            this.DisasterEnableOp = true;
            this.DisasterEnableOp = false;
            // subscribe to the remote dispatcher events
            RemoteDispatcher.DataReceived += OnRemoteDispatcherDataReceived;
            //subscribe for connection status update
            this._eventServiceControllerConnectionStatusEventModelId = EvtService.Subscribe(
                OnEventPublished,
                ControllerConnectionStatusEventModel.Name,
                BaseEventFilter.FilterRules.Match);
            // request logs
            IMessage DialogRequestCtMsg = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetBackupLogCommandMsg();
            // The DataReceived handler is attached earlier in the constructor, before this send.
            // The reply therefore reaches the backup-log case, which fills TmpLogsList for the
            // last-operation text built by the status handler.
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(DialogRequestCtMsg);

            //instantiate a timed event to ask for storage device(s) info
            this.timer = new DispatcherTimer();
            // Every ten seconds RefreshStorageInfo sends a new status-info request, but only while
            // a backup panel is attached and reports InsideDisasterPage. BeforeClose clears that
            // flag, and after that the ticks send nothing. DispatcherTimer raises Tick on the
            // dispatcher of the thread that created it.
            this.timer.Interval = new TimeSpan(0, 0, 10);
            this.timer.Tick += this.RefreshStorageInfo;
            this.timer.Start();
        }

        /// <summary> Refresh storage information periodically. </summary>
        /// <param name="state"> State. </param>
        /// <param name="e"> Event information. </param>
        private void RefreshStorageInfo(Object state, EventArgs e)
        {
            // check this.PnlBackupViewModel != null
            if (this.PnlBackupViewModel != null && this.PnlBackupViewModel.InsideDisasterPage)
            {
                // make an unscheduled info event request
                this.ControllerGetInfo.SendRequest();
            }
        }

        /// <summary> true if controller is connected else false. </summary>
        public Boolean ControllerConnected
        {
            get => this._ControllerConnected;
            set
            {
                // All setters in this class follow this pattern: an equal value returns early, so
                // PropertyChanged fires only on a real change and repeated status events with
                // unchanged data raise no notifications.
                if (this._ControllerConnected == value)
                    return;

                this._ControllerConnected = value;
                this.OnPropertyChanged("ControllerConnected");
            }
        }

        /// <summary> Gets or sets a value indicating whether the disaster enable op. </summary>
        /// <value> true if disaster enable op, false if not. </value>
        public Boolean DisasterEnableOp
        {
            get => this._DisasterEnableOp;
            set
            {
                // This is the page-level flag. Setting it does not reach the panels by itself; the
                // handlers below copy it into each attached panel's own DisasterEnableOp right
                // after assigning it.
                if (this._DisasterEnableOp == value)
                    return;

                this._DisasterEnableOp = value;
                this.OnPropertyChanged("DisasterEnableOp");
            }
        }

        /// <summary> (Immutable) The configuration model. </summary>
        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        /// <summary> The controller get information. </summary>
        private ControllerStatusInfo _ControllerGetInfo = new ControllerStatusInfo();

        /// <summary> Gets or sets information describing the controller get. </summary>
        /// <value> Information describing the controller get. </value>
        internal ControllerStatusInfo ControllerGetInfo
        {
            get => this._ControllerGetInfo;
            set
            {
                // Equals(object, object) is true for the same instance or for two nulls, and
                // otherwise uses ControllerStatusInfo's own Equals, so assigning an equal object
                // raises no notification.
                if (Equals(this._ControllerGetInfo, value))
                    return;

                this._ControllerGetInfo = value;
                this.OnPropertyChanged("ControllerGetInfo");
            }
        }

        /// <summary> The storage information. </summary>
        private StorageInfo _StorageInfo = new StorageInfo();

        /// <summary> Gets or sets the information describing the storage. </summary>
        /// <value> Information describing the storage. </value>
        internal StorageInfo StorageInfo
        {
            get => this._StorageInfo;
            set
            {
                // Status events change this object's StorageDevice entries in place rather than
                // assigning a new StorageInfo, so this setter's notification does not fire for
                // those changes.
                if (Equals(this._StorageInfo, value))
                    return;

                this._StorageInfo = value;
                this.OnPropertyChanged("StorageInfo");
            }
        }

        /// <summary> Gets the manager. </summary>
        /// <value> The manager. </value>
        private static DisasterRecoveryManager Manager => DisasterRecoveryManager.Instance;

        /// <summary> Gets the settings. </summary>
        internal UserInterfaceOption Settings
        {
            get
            {
                // Settings are fetched from the manager on the first read, and that same object is
                // returned afterwards. SaveUserSettings passes this object back to
                // ProcessSetSettings.
                if (this._settings == null)
                {   // Read cache based user settings.
                    this._settings = Manager.ProcessGetSettings().Settings;
                }

                return this._settings;
            }
        }

        /// <summary> Gets or sets the operation description. </summary>
        /// <value> The operation description. </value>
        public String RunningOperationDesc
        {
            get => this._RunningOperationDesc;
            set
            {
                // The comparison is ordinal, so texts that differ only in case, such as "Backup"
                // and "backup", count as different and raise a notification.
                if (String.Equals(this._RunningOperationDesc, value, StringComparison.Ordinal))
                    return;

                this._RunningOperationDesc = value;
                this.OnPropertyChanged("RunningOperationDesc");
            }
        }

        /// <summary> Gets or sets a value indicating whether the abort command enable. </summary>
        /// <value> true if abort command enable, false if not. </value>
        public Boolean AbortCmdEnable
        {
            get => this._AbortCmdEnable;
            set
            {
                if (this._AbortCmdEnable == value)
                    return;

                this._AbortCmdEnable = value;
                this.OnPropertyChanged("AbortCmdEnable");
            }
        }

        /// <summary> Gets or sets a value indicating whether the service is Enabled. </summary>
        /// <value> true if service is Enabled, false if not. </value>
        public Boolean ServiceEnabled
        {
            get => this._ServiceEnabled;
            set
            {
                // ServiceEnabled and RemoteEnabled are set only by the backup-estimation reply.
                // ServiceEnabled then decides whether a failed backup or restore start shows the
                // recovery error text.
                if (this._ServiceEnabled == value)
                    return;

                this._ServiceEnabled = value;
                this.OnPropertyChanged("ServiceEnabled");
            }
        }

        /// <summary> Gets or sets a value indicating whether the remote is Enabled. </summary>
        /// <value> true if remote is Enabled, false if not. </value>
        public Boolean RemoteEnabled
        {
            get => this._RemoteEnabled;
            set
            {
                if (this._RemoteEnabled == value)
                    return;

                this._RemoteEnabled = value;
                this.OnPropertyChanged("RemoteEnabled");
            }
        }

        /// <summary> Gets or sets the index of the ds selected tab. </summary>
        /// <value> The index of the ds selected tab. </value>
        public Int32 DsSelectedTab
        {
            get => this._DsSelectedTab;
            set
            {
                // SetPanelIndex writes this index; the reply handlers use it to select tab 3 after
                // a restore, or after a backup start whose reply has no planned date or time.
                if (this._DsSelectedTab == value)
                    return;

                this._DsSelectedTab = value;
                this.OnPropertyChanged("DsSelectedTab");
            }
        }

        /// <summary> Gets or sets the available space. </summary>
        /// <value> The available space. </value>
        public UInt64 AvailableSpace
        {
            get => this._AvailableSpace;
            set
            {
                // Holds bytes. The storage-space reply sets it to the free space of the selected
                // device, and a failed reply sets it to 0; it is 0 until the first reply.
                if (this._AvailableSpace == value)
                    return;

                this._AvailableSpace = value;
                this.OnPropertyChanged("AvailableSpace");
            }
        }

        /// <summary> Gets or sets the controller IP. </summary>
        /// <value> The controller IP. </value>
        public String ControllerIP
        {
            get => this._ControllerIP;
            set
            {
                // GetControllerIP refreshes this value from the communication manager on each
                // call, so a notification fires only when the address has changed.
                if (String.Equals(this._ControllerIP, value, StringComparison.Ordinal))
                    return;
                this._ControllerIP = value;
                this.OnPropertyChanged("ControllerIP");
            }
        }

        /// <summary> Gets or sets the data ora ctrl. </summary>
        /// <value> The data ora ctrl. </value>
        public Boolean DataOraCTRL
        {
            get => this._DataOraCTRL;
            set
            {
                // Records that the backup panel's planned date and time were already seeded from
                // the controller clock. OnEventPublished sets it after seeding, and BeforeClose
                // clears it so a reopened page seeds again.
                if (this._DataOraCTRL == value)
                    return;

                this._DataOraCTRL = value;
                this.OnPropertyChanged("DataOraCTRL");
            }
        }

        /// <summary> Gets or sets the pnl backup. </summary>
        /// <value> The pnl backup. </value>
        public UcPanelBackupViewModel PnlBackupViewModel
        {
            get => this._pnlBackupViewModel;
            set
            {
                // After the notification, the new panel receives this instance through
                // SetMainViewModel. Assigning the same panel again does neither, because of the
                // Equals check.
                if (Equals(this._pnlBackupViewModel, value))
                    return;

                this._pnlBackupViewModel = value;
                this.OnPropertyChanged("PnlBackupViewModel");
                _pnlBackupViewModel.SetMainViewModel(this);
            }
        }

        /// <summary> Gets or sets the pnl recover. </summary>
        /// <value> The pnl recover. </value>
        public UcPanelRecoverViewModel PnlRecoverViewModel
        {
            get => this._pnlRecoverViewModel;
            set
            {
                // Same pattern as the backup panel: the recover panel receives this instance
                // through SetMainViewModel only when a different object is assigned.
                if (Equals(this._pnlRecoverViewModel, value))
                    return;

                this._pnlRecoverViewModel = value;
                this.OnPropertyChanged("PnlRecoverViewModel");
                _pnlRecoverViewModel.SetMainViewModel(this);
            }
        }

        /// <summary> Gets or sets the pnl server. </summary>
        /// <value> The pnl server. </value>
        public UcPanelServerViewModel PnlServerViewModel
        {
            get => this._pnlServerViewModel;
            set
            {
                // Same pattern for the server panel, whose busy flag and timer the reply handlers
                // reset.
                if (Equals(this._pnlServerViewModel, value))
                    return;

                this._pnlServerViewModel = value;
                this.OnPropertyChanged("PnlServerViewModel");
                _pnlServerViewModel.SetMainViewModel(this);
            }
        }

        /// <summary> Gets or sets the pnl logs. </summary>
        /// <value> The pnl logs. </value>
        public UcPanelLogsViewModel PnlLogsViewModel
        {
            get => this._pnlLogsViewModel;
            set
            {
                // Same pattern for the logs panel, whose LogSource and LogSourceRun collections
                // the log replies refill.
                if (Equals(this._pnlLogsViewModel, value))
                    return;

                this._pnlLogsViewModel = value;
                this.OnPropertyChanged("PnlLogsViewModel");
                _pnlLogsViewModel.SetMainViewModel(this);
            }
        }

        /// <summary> Controller date and time. </summary>
        /// <value> The controller dt. </value>
        public DateTime ControllerDT
        {
            get => this._ControllerDT;
            set
            {
                // DateTime.Equals compares Ticks only, so two readings with the same clock value
                // but a different Kind count as equal and raise no notification.
                if (DateTime.Equals(this._ControllerDT, value))
                    return;

                this._ControllerDT = value;
                this.OnPropertyChanged("ControllerDT");
            }
        }

        /// <summary> The controller tome zone. </summary>
        /// <value> The controller tome zone. </value>
        public String ControllerOlsonTimeZone
        {
            get => this._ControllerOlsonTimeZone;
            set
            {
                // After the first status event this is never empty, because the handler falls back
                // to "UTC". Before that first event it is null, and the epoch conversions in the
                // reply handlers receive null as the zone.
                if (string.Equals(this._ControllerOlsonTimeZone, value, StringComparison.Ordinal))
                    return;

                this._ControllerOlsonTimeZone = value;
                this.OnPropertyChanged("ControllerOlsonTimeZone");
            }
        }


        /// <summary> Gets the remote dispatcher. </summary>
        /// <value> The remote dispatcher. </value>
        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();


        /// <summary> Executed when CtBackupViewModel Event Published. </summary>
        /// <param name="ea"> The event arguments. </param>
        private void OnEventPublished(IEventArgs ea)
        {
            // Both constructor subscriptions deliver here: status-info events from
            // ControllerGetInfo and connection-status events from the event service. Any other
            // event model falls to the default case and is ignored.
            IEventModel em = ea.Event;

            // handle event
            switch (em)
            {
                // Each status event rewrites the controller clock, zone, device flags and running
                // operation, passes the storage data to the backup and recover panels, and then
                // recomputes the status text and the shared enable flag.
                case ControllerStatusInfoEventModel viewModel:

                    this.ControllerDT = viewModel.CtrlDateTime;
                    // A null or empty zone from the controller becomes "UTC", so every later epoch
                    // conversion gets a zone name.
                    this.ControllerOlsonTimeZone = String.IsNullOrEmpty(viewModel.CtrlOlsonTimeZone) ? "UTC" : viewModel.CtrlOlsonTimeZone;
                    // The device presence flags are written into the shared StorageInfo, and that
                    // same object is then handed to both panels through SetDynamicData.
                    this.StorageInfo.StorageDevice[StorageDeviceEnum.MicroSd].Enabled = viewModel.IsSDcardPresent;
                    this.StorageInfo.StorageDevice[StorageDeviceEnum.Usb].Enabled = viewModel.IsUsbPenPresent;
                    // The running operation arrives as a number and is cast to
                    // RunningOperationEnum. It is stored only on the Usb entry, which the switch
                    // below reads back. A number with no matching member still casts and falls to
                    // the default case.
                    this.StorageInfo.StorageDevice[StorageDeviceEnum.Usb].RunningOperation = (RunningOperationEnum)viewModel.DisasterRecoveryRunningOperation;
                    if (this.PnlBackupViewModel != null)
                    {
                        this.PnlBackupViewModel.SetDynamicData(this.StorageInfo);
                        // Planned date and time are seeded from the controller clock only once per
                        // opening. Later events leave the values the panel holds alone. If no
                        // backup panel is attached yet, DataOraCTRL stays false and a later event
                        // seeds them.
                        if (!this.DataOraCTRL)
                        {
                            this.PnlBackupViewModel.PlannedDate = this.ControllerDT;
                            this.PnlBackupViewModel.PlannedTime = this.ControllerDT;
                            this.DataOraCTRL = true;
                        }
                    }
                    if (this.PnlRecoverViewModel != null)
                    {
                        this.PnlRecoverViewModel.SetDynamicData(this.StorageInfo);
                    }
                    // The text and the abort flag are cleared first, so a finished operation
                    // leaves neither behind; only the cases below set them again.
                    this.RunningOperationDesc = String.Empty;
                    this.AbortCmdEnable = false;
                    switch (this.StorageInfo.StorageDevice[StorageDeviceEnum.Usb].RunningOperation)
                    {
                        // Backup and FastBackup can be aborted, so AbortCmdEnable turns on.
                        // Restore shows its own text but keeps abort off.
                        case RunningOperationEnum.Backup:
                            this.RunningOperationDesc = DisasterRecoveryKey.OpRunBackup.Localize(); ;
                            this.AbortCmdEnable = true;
                            break;
                        case RunningOperationEnum.FastBackup:
                            this.RunningOperationDesc = DisasterRecoveryKey.OpRunFastBackup.Localize(); ;
                            this.AbortCmdEnable = true;
                            break;
                        case RunningOperationEnum.Restore:
                            this.RunningOperationDesc = DisasterRecoveryKey.OpRunRestore.Localize(); ;
                            this.AbortCmdEnable = false;
                            break;
                        default:
                            break;
                    }
                    // A non-empty text at this point means one of the three operations is running.
                    // Every attached panel gets DisasterEnableOp false and the method returns,
                    // skipping the connection and last-operation messages. Example: a running
                    // restore shows the restore text and disables all four panels.
                    if (this.RunningOperationDesc != String.Empty)
                    {
                        this.DisasterEnableOp = false;
                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        return;
                    }
                    else
                    {
                        // No operation is running, so the page and every attached panel are
                        // enabled before the connection check. Even with the controller
                        // disconnected the panels stay enabled; only the text changes.
                        this.DisasterEnableOp = true;
                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        // verifica se controller presente ma non contattabile, in questo caso il comando di disaster non viene eseguito e ci mette un bel po di tempo ritornare la risposta
                        // nel caso il controller è assente quasiasi comando recovery ma anche di scanione usb cade nel solito problema, ovvero impiega un bel po di tempo a ritornare
                        if (!this.ControllerConnected)
                        {
                            // Returning here keeps the not-connected text from being replaced by
                            // the last-operation summary below.
                            this.RunningOperationDesc = DisasterRecoveryKey.ControllerNotConnected.Localize();
                            return;
                        }
                        // se presente il micro sd il sistema conserva il log dell'ultima operazione eseguita e li lo mostro
                        if (this.TmpLogsList.Count > 0)
                        {
                            // The backup log handler sorts TmpLogsList with the largest F first,
                            // so index 0 is that entry. Its F is converted in the controller zone
                            // and formatted as dd-MM-yyyy HH:mm:ss. A summary is built only when T
                            // is "Error", "Abort" or "End"; any other T leaves the status line
                            // empty.
                            String tso = this.TmpLogsList[0].F.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone).ToString("dd-MM-yyyy HH:mm:ss");
                            if (this.TmpLogsList[0].T == "Error") this.RunningOperationDesc = DisasterRecoveryKey.LastOperation.Localize() + " : " + tso + " - " + this.TmpLogsList[0].O + " " + DisasterRecoveryKey.LastOperationError.Localize();
                            if (this.TmpLogsList[0].T == "Abort") this.RunningOperationDesc = DisasterRecoveryKey.LastOperation.Localize() + " : " + tso + " - " + this.TmpLogsList[0].O + " " + DisasterRecoveryKey.LastOperationAbort.Localize();
                            if (this.TmpLogsList[0].T == "End") this.RunningOperationDesc = DisasterRecoveryKey.LastOperation.Localize() + " : " + tso + " - " + this.TmpLogsList[0].O + " " + DisasterRecoveryKey.LastOperationDone.Localize();
                        }
                    }

                    break;

                case ControllerConnectionStatusEventModel viewModel:

                    // The new flag is stored. The enable decision below is then taken from the
                    // text left by the latest status event, or by an earlier pass through this
                    // case, rather than from the connection itself.
                    this.ControllerConnected = viewModel.IsControllerConnected;

                    // Any non-empty text disables all panels, whether it is a last-operation
                    // summary or the not-connected message. Example starting from an empty text: a
                    // disconnect event enables the panels and sets the not-connected text. A later
                    // reconnect event finds that text and disables the panels until the next
                    // status event clears it.
                    if (this.RunningOperationDesc != String.Empty)
                    {
                        this.DisasterEnableOp = false;

                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }

                        return;
                    }
                    else
                    {
                        // With an empty text the panels are enabled, and only a disconnected
                        // controller then puts the not-connected message in place. Unlike the
                        // status case there is no return; the case ends at the break.
                        this.DisasterEnableOp = true;
                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        // verifica se controller presente ma non contattabile, in questo caso il comando di disaster non viene eseguito e ci mette un bel po di tempo ritornare la risposta
                        // nel caso il controller è assente quasiasi comando recovery ma anche di scanione usb cade nel solito problema, ovvero impiega un bel po di tempo a ritornare
                        if (!this.ControllerConnected)
                        {
                            this.RunningOperationDesc = DisasterRecoveryKey.ControllerNotConnected.Localize();
                        }
                    }

                    break;

                default:

                    break;
            }
        }


        /// <summary> Executed when Remote Dispatcher Data Received. </summary>
        /// <param name="sender"> The source of the event. </param>
        /// <param name="e">      The event arguments. </param>
        private void OnRemoteDispatcherDataReceived(Object sender, DispatcherDataReceiveArgs e)
        {
            // Replies are matched on the runtime type of the body. A null body matches no type
            // pattern, and a body of an unlisted type is ignored because the switch has no
            // default.
            switch (e.Message.body)
            {
                // On success the recover panel's list is cleared and rebuilt from the reply. A
                // failed reply, or no recover panel, leaves the existing rows as they are.
                case MsgBodyDisasterRecoveryGetRecoveryList msgBodyDisasterRecoveryGetRecoveryList:

                    #region MsgBodyDisasterRecoveryGetRecoveryList

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryGetRecoveryList tmsg = (MsgBodyDisasterRecoveryGetRecoveryList)e.Message.body;

                    if (tmsg.Success)
                    {
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.RecoverFileSource.Clear();
                            foreach (FileInfo source in tmsg.RecoveryListMap)
                            {
                                RowRecoverViewModel target = new RowRecoverViewModel();
                                String F = source.F;
                                // S is cast to UInt64 for SetBackupSize. OriginalPath keeps the
                                // whole F string, while FileName keeps only its last segment, so
                                // "/backup/a.tar" gives "a.tar".
                                UInt64 S = (UInt64)source.S;
                                target.OriginalPath = F;
                                target.FileName = System.IO.Path.GetFileName(F);
                                // D is converted with the zone name from the latest status event,
                                // the same conversion the log rows use.
                                target.BackupDateTime = source.D.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone);
                                target.SetBackupSize(S);
                                this.PnlRecoverViewModel.RecoverFileSource.Add(target);
                            }
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryGetRecoveryList
                    break;

                case MsgBodyDisasterRecoveryGetBackupLog msgBodyDisasterRecoveryGetBackupLog:

                    #region MsgBodyDisasterRecoveryGetBackupLog

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryGetBackupLog tbl = (MsgBodyDisasterRecoveryGetBackupLog)e.Message.body;

                    if (tbl.Success)
                    {
                        // The sorted list is stored before the panel check, so the status handler
                        // has data for the last-operation text even when no logs panel is
                        // attached. Sorting by F descending stores F values 100, 300 and 200 as
                        // 300, 200 and 100.
                        this.TmpLogsList = tbl.BackupLogList.OrderByDescending(p => p.F).ToList();
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.LogSource.Clear();
                            // Both grids are cleared, but only LogSource is refilled here;
                            // LogSourceRun stays empty until a run-log reply arrives.
                            this.PnlLogsViewModel.LogSourceRun.Clear();
                            foreach (LogInfo source in this.TmpLogsList)
                            {
                                // O is compared with fixed strings, exactly and case-sensitively.
                                // A value with no match, such as lower-case "backup", leaves the
                                // operation column empty. The strings are distinct, so at most one
                                // of the checks matches.
                                String so = "";
                                if (source.O == "Running") so = DisasterRecoveryKey.OpRunning.Localize();
                                if (source.O == "End") so = DisasterRecoveryKey.OpEnd.Localize();
                                if (source.O == "Abort") so = DisasterRecoveryKey.OpAbort.Localize();
                                if (source.O == "Error") so = DisasterRecoveryKey.OpError.Localize();
                                if (source.O == "Backup") so = DisasterRecoveryKey.OpBackup.Localize();
                                if (source.O == "Restore") so = DisasterRecoveryKey.OpRestore.Localize();
                                if (source.O == "FastBackup") so = DisasterRecoveryKey.OpFastBackup.Localize();
                                if (source.O == "BackupDeleted") so = DisasterRecoveryKey.OpBackupDeleted.Localize();
                                if (source.O == "RemoteBackup") so = DisasterRecoveryKey.OpRemoteBackup.Localize();
                                DateTime sDS = source.S.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone);
                                DateTime sDF = source.F.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone);
                                // S and F become DateStart and DateFinish after conversion in the
                                // controller zone. Z must be integer text, because Int64.Parse
                                // throws on anything else; the parsed value is cast to UInt64 for
                                // SizeSuffix. P gets " %" appended, so 42 shows as "42 %".
                                this.PnlLogsViewModel.LogSource.Add(new RowLogViewModel()
                                {
                                    DateStart = sDS,
                                    DateFinish = sDF,
                                    Operation = so,
                                    Name = source.N,
                                    Size = ByteSizeSuffixHelper.SizeSuffix((UInt64)Int64.Parse(source.Z), 1),
                                    Progress = source.P + " %",
                                    Status = source.T,
                                    ErrorDesc = source.E,
                                    StoragePath = source.R
                                });
                            }
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryGetBackupLog
                    break;

                case MsgBodyDisasterRecoveryGetBackupLogRun msgBodyDisasterRecoveryGetBackupLogRun:

                    #region MsgBodyDisasterRecoveryGetBackupLogRun

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryGetBackupLogRun tbr = (MsgBodyDisasterRecoveryGetBackupLogRun)e.Message.body;

                    if (tbr.Success)
                    {
                        if (this.PnlLogsViewModel != null)
                        {
                            // The run log replaces only LogSourceRun, keeps the reply's order
                            // without sorting, and leaves TmpLogsList untouched.
                            this.PnlLogsViewModel.LogSourceRun.Clear();
                            foreach (LogInfo source in tbr.BackupLogList)
                            {
                                String so = "";
                                if (source.O == "Running") so = DisasterRecoveryKey.OpRunning.Localize();
                                if (source.O == "End") so = DisasterRecoveryKey.OpEnd.Localize();
                                if (source.O == "Abort") so = DisasterRecoveryKey.OpAbort.Localize();
                                if (source.O == "Error") so = DisasterRecoveryKey.OpError.Localize();
                                if (source.O == "Backup") so = DisasterRecoveryKey.OpBackup.Localize();
                                if (source.O == "Restore") so = DisasterRecoveryKey.OpRestore.Localize();
                                if (source.O == "FastBackup") so = DisasterRecoveryKey.OpFastBackup.Localize();
                                if (source.O == "BackupDeleted") so = DisasterRecoveryKey.OpBackupDeleted.Localize();
                                if (source.O == "RemoteBackup") so = DisasterRecoveryKey.OpRemoteBackup.Localize();
                                DateTime sDS = source.S.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone);
                                DateTime sDF = source.F.EpochToOlsonTimeZone(this.ControllerOlsonTimeZone);
                                // Rows are built the same way as in the full log, except that Z is
                                // parsed straight to UInt64.
                                this.PnlLogsViewModel.LogSourceRun.Add(new RowLogViewModel()
                                {
                                    DateStart = sDS,
                                    DateFinish = sDF,
                                    Operation = so,
                                    Name = source.N,
                                    Size = ByteSizeSuffixHelper.SizeSuffix(UInt64.Parse(source.Z), 1),
                                    Progress = source.P + " %",
                                    Status = source.T,
                                    ErrorDesc = source.E,
                                    StoragePath = source.R
                                });
                            }
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryGetBackupLogRun
                    break;

                case MsgBodyDisasterRecoveryGeneratePreSharedKey msgBodyDisasterRecoveryGeneratePreSharedKey:

                    #region MsgBodyDisasterRecoveryGeneratePreSharedKey

                    if (this.PnlServerViewModel != null)
                    {
                        // The server panel's busy flag and its timer are reset before the body is
                        // read, so the panel leaves its running state even when the body is null.
                        this.PnlServerViewModel.IsCmdRunning = false;
                        this.PnlServerViewModel.timer.Stop();
                        if (e.Message.body == null)
                            return;

                        MsgBodyDisasterRecoveryGeneratePreSharedKey tgp = (MsgBodyDisasterRecoveryGeneratePreSharedKey)e.Message.body;

                        if (tgp.Result)
                        {
                            // salvataggio pre shared key su file
                            String tfn = System.IO.Path.GetFileName(tgp.FileName);
                            // The reply's FileName is cut to its last segment and offered as the
                            // default name in a save dialog filtered to .pub files. The key text
                            // is written only when the dialog returns a file with a non-empty
                            // name; a null result writes nothing.
                            String tKey = tgp.PublicKey;

                            System.IO.FileInfo fi = ConfigurationModel.Dialog.GetSaveFileDialog(".pub", "File PUB|*.pub|All|*.*", tfn);
                            if (fi != null && fi.Name != "")
                            {
                                // WriteAllText creates the file, or overwrites an existing one,
                                // with the key text at the path string that fi.ToString() returns.
                                System.IO.File.WriteAllText(fi.ToString(), tKey);  // salvo su file
                            }
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryGeneratePreSharedKey
                    // After this, anything reading e.Message finds no body. This also runs when no
                    // server panel is attached.
                    e.Message.body = null;
                    break;

                case MsgBodyDisasterRecoveryServerTest msgBodyDisasterRecoveryServerTest:

                    #region MsgBodyDisasterRecoveryServerTest

                    if (this.PnlServerViewModel != null)
                    {
                        this.PnlServerViewModel.IsCmdRunning = false;
                        this.PnlServerViewModel.timer.Stop();
                        if (e.Message.body == null)
                            return;

                        MsgBodyDisasterRecoveryServerTest tst = (MsgBodyDisasterRecoveryServerTest)e.Message.body;

                        // A true result shows the localized success text; a false one shows the
                        // reply's Error string exactly as received.
                        if (tst.Result)
                        {
                            this.PnlServerViewModel.ConnectionErrorDesc = DisasterRecoveryKey.ServerTestResult.Localize();
                        }
                        else
                        {
                            this.PnlServerViewModel.ConnectionErrorDesc = tst.Error;
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryServerTest
                    break;

                case MsgBodyDisasterRecoveryGetBackupEstimation msgBodyDisasterRecoveryGetBackupEstimation:

                    #region MsgBodyDisasterRecoveryGetBackupEstimation

                    // Both flags are cleared before the body is checked. A null body, a failed
                    // estimate or a missing backup panel therefore leaves ServiceEnabled false,
                    // and later failed start replies then show the recovery error.
                    this.ServiceEnabled = false;
                    this.RemoteEnabled = false;
                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryGetBackupEstimation mge = (MsgBodyDisasterRecoveryGetBackupEstimation)e.Message.body;

                    if (mge.Result)
                    {
                        if (this.PnlBackupViewModel != null)
                        {
                            // FastSize and BackgroudSize are multiplied by 1024 and cast to UInt64
                            // before SizeSuffix, so 2048 becomes 2097152. The space and time
                            // fields each show the normal figure first and the fast one after " -
                            // ".
                            String sefs = (ByteSizeSuffixHelper.SizeSuffix((UInt64)(mge.FastSize * 1024), 1)) + " (" + DisasterRecoveryKey.DescFast +")" ;
                            String seft = (mge.FastTime.ToString())+" "+  DisasterRecoveryKey.Minutes + " (" + DisasterRecoveryKey.DescFast + ")";

                            // Result is true on this path, so ServiceEnabled becomes true;
                            // RemoteEnabled is copied from the reply.
                            this.ServiceEnabled = mge.Result;
                            this.RemoteEnabled = mge.RemoteEnabled;
                            this.PnlBackupViewModel.LastPlannedDateTime = (mge.PlannedDate.ToString()) + " " + (mge.PlannedTime.ToString());
                            this.PnlBackupViewModel.FullBackupEstSpace = (ByteSizeSuffixHelper.SizeSuffix((UInt64)(mge.BackgroudSize * 1024), 1)) + " (" + DisasterRecoveryKey.DescNormal +")" + " - " + sefs;
                            this.PnlBackupViewModel.FullBackupEstTime = (mge.BackgroudTime.ToString()) + " " + DisasterRecoveryKey.Minutes + " (" + DisasterRecoveryKey.DescNormal + ")" + " - " + seft;
                            // LastPlannedDateTime is the date and time joined by one space, so two
                            // empty parts give " ", which the second comparison catches. In that
                            // no-plan case PlannedExecuted is forced false. The single & evaluates
                            // both comparisons, which gives the same result as && here.
                            if ((this.PnlBackupViewModel.LastPlannedDateTime != String.Empty) & (this.PnlBackupViewModel.LastPlannedDateTime != " "))
                            {
                                this.PnlBackupViewModel.PlannedExecuted = mge.PlannedExecuted;
                            }
                            else
                            {
                                this.PnlBackupViewModel.PlannedExecuted = false;
                            }
                        }
                    }
                    else
                    {
                        if (this.PnlBackupViewModel != null)
                        {
                            // A failed estimate puts "-" in each text field and clears
                            // PlannedExecuted.
                            this.PnlBackupViewModel.LastPlannedDateTime = "-";
                            this.PnlBackupViewModel.FullBackupEstSpace = "-";
                            this.PnlBackupViewModel.FullBackupEstTime = "-";
                            this.PnlBackupViewModel.PlannedExecuted = false;
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryGetBackupEstimation
                    break;

                case MsgBodyDisasterRecoveryGetStorageSpace msgBodyDisasterRecoveryGetStorageSpace:

                    #region MsgBodyDisasterRecoveryGetStorageSpace

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryGetStorageSpace mgStSpace = (MsgBodyDisasterRecoveryGetStorageSpace)e.Message.body;

                    if (mgStSpace.Result)
                    {
                        // The reply gives both devices in MB; the selected one (USB, else the
                        // microSD) is turned into bytes. The percentage uses used over total, with
                        // a zero total guarded to give 0%. For example, used 512 MB of 2048 MB gives 25.
                        Boolean usb = this.PnlBackupViewModel?.StorageSelectedIndex == (Int32)StorageDeviceEnum.Usb;
                        // The cast to UInt64 comes before the two multiplications, so the products
                        // are computed in 64 bits; 4096 MB becomes 4294967296 bytes, more than
                        // Int32 can hold. With no backup panel, the null-conditional comparison is
                        // false and the microSD figures are used.
                        UInt64 spaceT = (UInt64)(usb ? mgStSpace.UsbTotal : mgStSpace.SdTotal) * 1024 * 1024;
                        UInt64 spaceA = (UInt64)(usb ? mgStSpace.UsbAvailable : mgStSpace.SdAvailable) * 1024 * 1024;
                        UInt64 spaceU = (UInt64)(usb ? mgStSpace.UsbUsed : mgStSpace.SdUsed) * 1024 * 1024;
                        Int32 spaceP = 0;
                        // The cast to Int32 truncates, so 1 MB used of 3 MB gives 33, not 33.33.
                        if (spaceT > 0) spaceP = (Int32)((Double)spaceU / spaceT * 100);

                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.AvailableSpace = ByteSizeSuffixHelper.SizeSuffix(spaceA, 1);
                            // The page-level AvailableSpace receives the raw byte count, while the
                            // panel receives the formatted text.
                            this.SetAvailableSpace(spaceA);
                            this.PnlBackupViewModel.UsedSpace = ByteSizeSuffixHelper.SizeSuffix(spaceU, 1);
                            this.PnlBackupViewModel.PercentageSpace = spaceP;
                            // Totals of at least 3221225472 bytes clear NoEnoughSpace and smaller
                            // totals set it. A 2048 MB device, 2147483648 bytes, is flagged. The
                            // check uses the device total, not the free space.
                            if (spaceT >= 3221225472)
                            {
                                this.PnlBackupViewModel.NoEnoughSpace = false;
                            }
                            else
                            {
                                this.PnlBackupViewModel.NoEnoughSpace = true;
                            }
                        }
                    }
                    else
                    {
                        // On a failed reply the space texts are blanked, AvailableSpace goes to 0
                        // and NoEnoughSpace is cleared rather than set.
                        this.PnlBackupViewModel.AvailableSpace = "";
                        this.SetAvailableSpace(0);
                        this.PnlBackupViewModel.UsedSpace = "";
                        this.PnlBackupViewModel.PercentageSpace = 0;
                        this.PnlBackupViewModel.NoEnoughSpace = false;
                    }

                    #endregion MsgBodyDisasterRecoveryGetStorageSpace
                    break;

                case MsgBodyDisasterRecoveryBackupExecute msgBodyDisasterRecoveryBackupExecute:

                    #region MsgBodyDisasterRecoveryBackupExecute

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryBackupExecute mge1 = (MsgBodyDisasterRecoveryBackupExecute)e.Message.body;

                    if (mge1.Success)
                    {
                        // refresh info
                        this.ControllerGetInfo.SendRequest();
                        // A started backup requests fresh status and disables every attached
                        // panel. A later status event or a successful abort reply enables them
                        // again.
                        this.DisasterEnableOp = false;

                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }

                        // When the reply carries neither a planned date nor a planned time, tab 3
                        // is selected. A reply with either part set leaves the tab as it is; both
                        // paths end the case.
                        if ((String.Empty == mge1.PlannedDate) && (String.Empty == mge1.PlannedTime))
                        {
                            this.SetPanelIndex(3);
                            return;
                        }
                    }
                    else
                    {
                        // A failed start shows the recovery error only while ServiceEnabled is
                        // false, as the last estimate left it. With ServiceEnabled true, a failure
                        // changes nothing here.
                        if (!this.ServiceEnabled)
                        {
                            this.RunningOperationDesc = DisasterRecoveryKey.RecoveryError.Localize(); ;
                            return;
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryBackupExecute
                    break;

                case MsgBodyDisasterRecoveryBackupAbort msgBodyDisasterRecoveryBackupAbort:

                    #region MsgBodyDisasterRecoveryBackupAbort

                    if (e.Message.body == null)
                        return;

                    // A successful abort requests fresh status, reloads the running log and then
                    // the full log through the logs panel's commands, and enables every attached
                    // panel again. A failed abort changes nothing.
                    if (((MsgBodyDisasterRecoveryBackupAbort)e.Message.body).Success)
                    {
                        // refresh logs
                        this.ControllerGetInfo.SendRequest();
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.RefreshLogsRunCommand.Execute(this);
                            this.PnlLogsViewModel.RefreshLogsCommand.Execute(this);
                        }
                        this.DisasterEnableOp = true;

                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryBackupAbort
                    break;

                case MsgBodyDisasterRecoveryRestoreExecute msgBodyDisasterRecoveryRestoreExecute:

                    #region MsgBodyDisasterRecoveryRestoreExecute

                    if (e.Message.body == null)
                        return;

                    // A successful restore is handled like a successful abort. It also resets the
                    // recover panel's PercentageSend to 0 and selects tab 3.
                    if (((MsgBodyDisasterRecoveryRestoreExecute)e.Message.body).Result)
                    {
                        // refresh info
                        this.ControllerGetInfo.SendRequest();
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.RefreshLogsRunCommand.Execute(this);
                            this.PnlLogsViewModel.RefreshLogsCommand.Execute(this);
                        }
                        this.DisasterEnableOp = true;

                        if (this.PnlBackupViewModel != null)
                        {
                            this.PnlBackupViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlLogsViewModel != null)
                        {
                            this.PnlLogsViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlServerViewModel != null)
                        {
                            this.PnlServerViewModel.DisasterEnableOp = this.DisasterEnableOp;
                        }
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.PercentageSend = 0;
                        }
                        // spostami sul pannello LOG
                        this.SetPanelIndex(3);
                    }
                    else
                    {
                        // As with a backup start, a failure shows the recovery error only while
                        // ServiceEnabled is false.
                        if (!this.ServiceEnabled)
                        {
                            this.RunningOperationDesc = DisasterRecoveryKey.RecoveryError.Localize();
                            return;
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryRestoreExecute
                    break;

                case MsgBodyDisasterRecoveryPrepareStorageSpace msgBodyDisasterRecoveryPrepareStorageSpace:

                    #region MsgBodyDisasterRecoveryPrepareStorageSpace

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryPrepareStorageSpace pss = (MsgBodyDisasterRecoveryPrepareStorageSpace)e.Message.body;

                    // The recover panel's SendFileToControllerCommand runs only when this prepare
                    // reply succeeds, so sending the file follows from the reply. A failed prepare
                    // sends nothing.
                    if (pss.Result)
                    {
                        if (this.PnlRecoverViewModel != null)
                        {
                            this.PnlRecoverViewModel.SendFileToControllerCommand.Execute(this);
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryPrepareStorageSpace
                    break;

                case MsgBodyDisasterRecoveryFtpServerPasswordGet msgBodyDisasterRecoveryFtpServerPasswordGet:

                    #region MsgBodyDisasterRecoveryFtpServerPasswordGet

                    if (e.Message.body == null)
                        return;

                    MsgBodyDisasterRecoveryFtpServerPasswordGet ftpPwdGet = (MsgBodyDisasterRecoveryFtpServerPasswordGet)e.Message.body;
                    // On success the server panel's password becomes the reply's password; on
                    // failure it is emptied.
                    if (ftpPwdGet.Result)
                    {
                        this.PnlServerViewModel.Password = ftpPwdGet.Password;
                    }
                    else
                    {
                        this.PnlServerViewModel.Password = string.Empty;
                    }

                    #endregion MsgBodyDisasterRecoveryFtpServerPasswordGet
                    break;

                case MsgBodyDisasterRecoveryFtpServerPasswordSave msgBodyDisasterRecoveryFtpServerPasswordSave:

                    #region MsgBodyDisasterRecoveryFtpServerPasswordSave

                    if (this.PnlServerViewModel != null)
                    {
                        // The busy flag and timer are reset as in the other server commands. Only
                        // a failed save writes the fixed error text; a successful save leaves
                        // ConnectionErrorDesc unchanged.
                        this.PnlServerViewModel.IsCmdRunning = false;
                        this.PnlServerViewModel.timer.Stop();
                        if (e.Message.body == null)
                            return;

                        MsgBodyDisasterRecoveryFtpServerPasswordSave ftpPwdSave = (MsgBodyDisasterRecoveryFtpServerPasswordSave)e.Message.body;
                        if (!ftpPwdSave.Result)
                        {
                            this.PnlServerViewModel.ConnectionErrorDesc = "Error saving password";
                        }
                    }

                    #endregion MsgBodyDisasterRecoveryFtpServerPasswordSave
                    break;
            }
        }


        /// <summary> Saves the user settings. </summary>
        private void SaveUserSettings()
        {
            // Sync changes to property collections.
            this.PnlBackupViewModel?.SavePanelData();
            // The backup, recover and server panels write their state before ProcessSetSettings
            // stores the shared settings object, so this order keeps the stored copy current. The
            // logs panel has no SavePanelData call here.
            this.PnlRecoverViewModel?.SavePanelData();
            this.PnlServerViewModel?.SavePanelData();

            // Save cache based user settings.
            Manager.ProcessSetSettings(this.Settings);

            // Force APP to ask for user decision when window is closing.
            CurrInstallation.IsNecessaryCompiling = true;
        }


        /// <summary> Executes the 'before close' action. </summary>
        internal void BeforeClose()
        {
            // DataOraCTRL is cleared so a reopened page seeds the planned date and time again.
            // Settings are saved while the panels are still attached. Clearing InsideDisasterPage
            // stops the timer's requests, and the three subscriptions made in the constructor are
            // then removed. PnlBackupViewModel must be set when this runs, because it is used
            // without a null check.
            this.DataOraCTRL = false;
            this.SaveUserSettings();
            this.PnlBackupViewModel.InsideDisasterPage = false;
            this.ControllerGetInfo.Unsubscribe();
            RemoteDispatcher.DataReceived -= OnRemoteDispatcherDataReceived;
            // The id returned by the constructor's Subscribe call selects the connection-status
            // subscription to remove.
            EvtService.UnSubscribe(this._eventServiceControllerConnectionStatusEventModelId);
        }

        /// <summary> Sets panel index. </summary>
        /// <param name="panelIndex"> Index of the panel. </param>
        public void SetPanelIndex(Int32 panelIndex)
        {
            // Writing DsSelectedTab notifies only when the index changes; the reply handlers call
            // this with 3.
            this.DsSelectedTab = panelIndex;
        }

        /// <summary> Sets available space. </summary>
        /// <param name="availableSpace"> The available space. </param>
        public void SetAvailableSpace(UInt64 availableSpace)
        {
            // Stores bytes. The storage reply passes the free space of the selected device, and a
            // failed reply passes 0; GetAvailableSpace returns the same value.
            this.AvailableSpace = availableSpace;
        }

        /// <summary> Gets available space. </summary>
        /// <returns> The available space. </returns>
        public UInt64 GetAvailableSpace()
        {
            return this.AvailableSpace;
        }

        /// <summary> Gets controller IP. </summary>
        /// <returns> The controller IP. </returns>
        public String GetControllerIP()
        {
            // Reads the IP from the communication manager again on every call, so callers get the
            // current address and bound views are notified if it changed since the constructor
            // read it.
            this.ControllerIP = CurrInstallation.CommunicationManager.ControllerIpAddress;
            return this.ControllerIP;
        }
    }
}
