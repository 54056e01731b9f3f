/*
 * Keeps one shared connection to a controller and mirrors that controller's state for the status
 * bar. Connect and disconnect run on background tasks. Messages from both the plain and the TLS
 * dispatcher go through ManageMessage, which stores each reply in the shared CtrlData and calls
 * UpdateState to recompute the connection state, the ToolTask flags and every status-bar item,
 * then publishes CtrlDataEvent. Each long operation (configuration write and read, firmware
 * upgrade, Dali2 and DaliT8 work, HsBus discovery, mail, modem and SMS tests) starts a background
 * task that sets a ToolTask flag and sends a request. The task then polls the matching CtrlData
 * block until that block stops running, the controller disconnects, or TaskAbort sets the shared
 * stop flag. Init must be called once before anything else, because it subscribes the dispatcher
 * events and creates the timer, the status-bar items and the random source used for message ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using NLog;
using FENTATIA.Common;
using FENTATIA.Helpers;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Model.CtrlManager.Dali2Scan;
using FENTATIA.Model.CtrlManager.Dali2Scan.Events;
using FENTATIA.Model.CtrlManager.Dali2ScanGws;
using FENTATIA.Model.CtrlManager.DaliT8;
using FENTATIA.Model.CtrlManager.FwUpgrade;
using FENTATIA.Model.CtrlManager.Download;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Remote.AclClient;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Masters;
using FENTATIA.Remote.ResetDb;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.UwpSftpClient.Helpers;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Model.Helpers.UwpBridge;
using Body = FENTATIA.Remote.Live.MessageBodies;
using CmtBody = FENTATIA.Remote.CmtClient.MessageBodies;
using DialogChoices = FENTATIA.Model.WorkSpace.Dialog.DialogChoices;
using ProfileElement = FENTATIA.ObjectModel.Settings.Data.Objects.Profile.ProfileElement;
using FileInfo = System.IO.FileInfo;
using DateTimeExtensions = FENTATIA.Extensions.DateTimeExtensions;


namespace FENTATIA.Model.CtrlManager
{
    // Inside the namespace, so that it is found before the namespace FENTATIA.Model.Errors.
    using Errors = FENTATIA.Localization.Keys.Logger.Errors;
    using Controller = FENTATIA.Localization.Keys.Controller;

    /// <summary>
    /// Singleton reached only through Instance. The private constructor does no setup, so every
    /// field that UpdateState or a task touches is created in Init. State is shared between the
    /// caller's thread, the timer thread, dispatcher callbacks and the background tasks, with no
    /// locking in this class.
    /// </summary>
    public class CtrlManager : ICtrlManager
    {
        #region Private Properties

        /// <summary>
        /// Lazy&lt;T&gt; builds the single instance the first time Instance is read; its default
        /// mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<CtrlManager> _instance = new Lazy<CtrlManager>(() => new CtrlManager());
        /// <summary>
        /// One-second auto-reset timer. The Connected handler turns it on and OnDisconnected turns
        /// it off, so controller clocks and timeouts are refreshed only while a link exists.
        /// </summary>
        private System.Timers.Timer _timerTimeout;
        /// <summary>
        /// Holds every piece of controller data. It is replaced by a fresh instance on each
        /// Connected event, so nothing from an earlier session survives a reconnect. It is read by
        /// the timer, by ManageMessage and by the polling loops of the tasks.
        /// </summary>
        private CtrlData.CtrlData _ctrlData;
        /// <summary>
        /// Profile chosen by UpdateSelectedProfile; null when neither the multi-project settings
        /// nor the workspace provide one.
        /// </summary>
        private ProfileElement _ctrlProfile;

        /// <summary>
        /// A single Random created in Init and handed to every message factory.
        /// </summary>
        protected System.Random RandomId;
        /// <summary>
        /// Duration in seconds of the most recently finished download, upload or firmware step.
        /// Each step overwrites it, and the failure paths pass it to DebugLogToFile, so it always
        /// describes the step that just ended.
        /// </summary>
        private double _LogElapsedTime;

        /// <summary>
        /// Remote SFTP target for a configuration write; {0} is replaced by the global settings
        /// name in DownloadTransferingFile.
        /// </summary>
        private const string SftpDonwloadPath = @"/configuration/{0}";
        /// <summary>
        /// Directory passed with the activation request in DownloadActivate.
        /// </summary>
        private const string CtrlDirectory = @"/var/smart_dupline/available_configurations";
        /// <summary>
        /// Passed to the SecureKey IsNotRunning* checks during a download, and used as the maximum
        /// of the progress events those waits publish.
        /// </summary>
        private const int DOWNLOAD_COMMAND_TIMEOUT_SECONDS = 15;
        /// <summary>
        /// Header prefixes for the DebugLogToFile lines written when a download, firmware or upload
        /// step fails.
        /// </summary>
        private const string DOWNLOAD_LOGERROR_HEADER = "DOWNLOAD_ERROR";
        private const string FW_LOGERROR_HEADER = "FIRMWARE_UPGRADE_ERROR";
        private const int UPLOAD_COMMAND_TIMEOUT_SECONDS = 15;
        private const string UPLOAD_LOGERROR_HEADER = "UPLOAD_ERROR";

        /// <summary>
        /// Private half of the one-time key pair made by the key-creating steps. The transfer steps
        /// pass it to the SFTP helper and then clear it whatever the result, so a key-creating step
        /// must run again before each transfer.
        /// </summary>
        private string _privateSftpKey = string.Empty;
        #endregion

        #region Connection

        /// <summary>
        /// Number of consecutive ERROR or WARN log messages from the controller that makes
        /// ManageMessage drop the connection.
        /// </summary>
        protected const int _MsgErrorMax = 5;
        /// <summary>
        /// Counts consecutive ERROR or WARN log messages. Any other log message and any message
        /// whose header source is the dispatcher client set it back to 0.
        /// </summary>
        protected int _MsgErrorCount;

        /// <summary>
        /// Current connection state. Only UpdateState assigns it, and every assignment also
        /// refreshes the status bar.
        /// </summary>
        private CtrlEnum.CtrlState _state;
        /// <summary>
        /// One stop flag shared by every background task. Each task clears it when it starts and
        /// TaskAbort sets it, so an abort stops whichever polling loop is running at that moment.
        /// </summary>
        private bool _taskStop;

        /// <summary>
        /// Single access point. The first read creates the instance, but Init still has to be
        /// called before use.
        /// </summary>
        public static CtrlManager Instance => _instance.Value;

        /// <summary>
        /// Starts at the default controller address, the same value ManageSetNetworkSettings
        /// compares against. UpdateSelectedProfile and UpdateControllerIpAddress overwrite it.
        /// </summary>
        public string ControllerIpAddress { get; internal set; } = "192.168.254.254";
        /// <summary>
        /// Port of the plain dispatcher connection used by ConnectToCntrl.
        /// </summary>
        public int ControllerPort { get; internal set; } = 10002;
        /// <summary>
        /// Port of the TLS dispatcher connection used by ConnectWithTls.
        /// </summary>
        public int ControllerSecurePort { get; internal set; } = 10000;




        /// <summary>
        /// Does nothing, so the instance is not usable until Init has run.
        /// </summary>
        private CtrlManager()
        {
            // EMPTY
        }

        /// <summary>
        /// Call once at start-up. Each call adds the event handlers again, so a second call would
        /// make every message be handled twice. It also replaces the timer, the factories' random
        /// source, the status-bar items, the submaster list and the controller data.
        /// </summary>
        public void Init()
        {
            // Connection lifecycle events come only from the plain dispatcher; the TLS dispatcher
            // contributes received data only.
            RemoteDispatcher.Connected += RemoteDispatcher_Connected;
            RemoteDispatcher.Disconnected += RemoteDispatcher_Disconnected;
            RemoteDispatcher.ConnectionError += RemoteDispatcher_ConnectionError;
            // Both dispatchers feed the same ManageMessage, so a reply is handled the same way
            // whichever link carried it.
            RemoteDispatcher.DataReceived += OnDataReceived;
            RemoteTlsDispatcher.DataReceived += OnDataReceivedTls;

            // The timer is created disabled; RemoteDispatcher_Connected enables it.
            _timerTimeout = new System.Timers.Timer();
            _timerTimeout.Interval = 1000;
            _timerTimeout.AutoReset = true;
            _timerTimeout.Enabled  = false;
            _timerTimeout.Elapsed += OnTimerTimeoutElapsed;


            // The same Random instance is passed to every message factory below.
            RandomId = new Random();
            AclClientMessageFactory.Instance.Init(RandomId);
            CmtClientMessageFactory.Instance.Init(RandomId);
            LiveMessageFactory.Instance.Init(RandomId);
            DisasterRecoveryMessageFactory.Instance.Init(RandomId);
            MasterMessageFactory.Instance.Init(RandomId);
            TaskMessageFactory.Instance.Init(RandomId);
            ResetDbMessageFactory.Instance.Init(RandomId);

            // The status-bar items must exist before the UpdateState call at the end of Init,
            // because UpdateState writes to every one of them.
            BarProj = new ItemStatusBar();
            BarConnProf = new ItemStatusBar();
            BarCmdCtrl = new ItemStatusBar();
            BarCmdLive = new ItemStatusBar();
            BarHsBusTerm = new ItemStatusBar();
            BarConnLan = new ItemStatusBar();
            BarModem = new ItemStatusBar();
            BarSignal = new ItemStatusBar();
            BarWiFi = new ItemStatusBar();
            BarNetwork = new ItemStatusBar();
            BarSd = new ItemStatusBar();
            BarUsb = new ItemStatusBar();
            BarRecovery = new ItemStatusBar();
            BarConnCtrl = new ItemStatusBar();
            BarConnInt = new ItemStatusBar();
            BarTaskStop = new ItemStatusBar();
            BarTaskTool = new ItemStatusBar();
            BarTaskCtrl = new ItemStatusBar();
            BarResetDb = new ItemStatusBar();
            BarBackupRestore = new ItemStatusBar();

            // Filled by AddToSubmasterList and cleared when an HsBus discovery starts.
            SubmasterList = new List<DataSubmaster>();

            // A fresh data object so that UpdateState can read the Master, System and
            // ResetDbStatus blocks on its first run.
            _ctrlData = new CtrlData.CtrlData();
            // Forced so that a first CtrlDataEvent is published with the status bar already filled
            // in.
            UpdateState(_state, true);
        }

        /// <summary>
        /// Reflects the plain dispatcher only. The polling loops and Send all test this property,
        /// so losing the plain link stops them even if the TLS link is still open.
        /// </summary>
        public bool IsConnected => RemoteDispatcher.IsConnected;

        /// <summary>
        /// Set when a live-off command has been queued by ToggleLive. It blocks repeat sends, and
        /// UpdateState clears it once the Live flag is gone.
        /// </summary>
        public bool LiveDisableSent { get; internal set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Connects from either disconnected state and disconnects from Password or Connected. In
        /// Connecting or Disconecting it only logs a warning, so a click during a transition does
        /// nothing.
        /// </summary>
        public void ToggleConnect()
        {
            if (_state == CtrlEnum.CtrlState.Disconected || _state == CtrlEnum.CtrlState.DisconectedError)
            {
                ConnectToCntrl();
            }
            else if (_state == CtrlEnum.CtrlState.Password || _state == CtrlEnum.CtrlState.Connected)
            {
                DisconnectFromCntrl();
            }
            else
            {
                Logger.AddWarn(string.Format(Errors.lgrErrConnectCmd, _state.ToString()), "Ctrl");
            }
        }

        #endregion

        #region CtrlData

        /// <summary>
        /// Recreates the data object if it is null, so callers never receive null.
        /// </summary>
        public CtrlData.CtrlData GetCtrlData()
        {
            if (_ctrlData == null)
            {
                _ctrlData = new CtrlData.CtrlData();
            }
            return _ctrlData;
        }

        #endregion

        #region Connection
        /// <summary>
        /// Set by UpdateState: true only for the call that moves the state into Connected with a
        /// non-factory password, false on later Connected refreshes and in the factory-password
        /// case.
        /// </summary>
        public bool ConnectEvent { get; internal set; }
        /// <summary>
        /// Mirrors whether the live command may be used: UpdateState sets it true only in Connected
        /// with a non-factory password.
        /// </summary>
        public bool CmdLiveEnable { get; set;} = false;
        /// <summary>
        /// Recomputed by UpdateState from the Live bit of ToolTask.
        /// </summary>
        public bool LiveOn { get; set; } = false;
        /// <summary>
        /// Recomputed by UpdateState: true while any ToolTask bit is set.
        /// </summary>
        public bool TaskOn { get; set; } = false;
        /// <summary>
        /// The status-bar items below are created in Init and rewritten by UpdateState on every
        /// call, except BarTaskStop and BarTaskTool, which UpdateTaskToolText fills.
        /// </summary>
        public  ItemStatusBar BarProj { get; set; }
        public  ItemStatusBar BarConnProf { get; set; }
        public  ItemStatusBar BarCmdCtrl { get; set; }
        public  ItemStatusBar BarCmdLive { get; set; }
        public  ItemStatusBar BarHsBusTerm { get; set; }
        public  ItemStatusBar BarConnLan { get; set; }
        public  ItemStatusBar BarModem { get; set; }
        public  ItemStatusBar BarSignal { get; set; }
        public  ItemStatusBar BarWiFi { get; set; }
        public  ItemStatusBar BarNetwork { get; set; }
        public  ItemStatusBar BarSd { get; set; }
        public  ItemStatusBar BarUsb { get; set; }
        public  ItemStatusBar BarRecovery { get; set; }
        public  ItemStatusBar BarConnCtrl { get; set; }
        public  ItemStatusBar BarConnInt { get; set; }
        public  ItemStatusBar BarTaskStop { get; set; }
        public  ItemStatusBar BarTaskTool { get; set; }
        public  ItemStatusBar BarTaskCtrl { get; set; }
        public  ItemStatusBar BarResetDb { get; set; }
        public  ItemStatusBar BarBackupRestore { get; set; }

        /// <summary>
        /// Treats every state except the two disconnected ones as connected, so Connecting,
        /// Disconecting and Password also return true.
        /// </summary>
        public bool GetInstallationStateConnected()
        {
            if (_state == CtrlEnum.CtrlState.Disconected || _state == CtrlEnum.CtrlState.DisconectedError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True while the Live bit of ToolTask is set, whether the tool set it or a controller
        /// report did.
        /// </summary>
        public bool GetInstallationStateTaskLive()
        {
            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Live))
            {
                return true;
            }

            return false;
        }

        

        /// <summary>
        /// Bit set of running tool operations. Tasks set and clear their own bits directly, and the
        /// status-bar text and stop button are derived from it.
        /// </summary>
        public CtrlEnum.ToolTaskEnum ToolTask { get; set; }
        public string ToolTaskText { get; set; }
        /// <summary>
        /// Written only by the Dali2 command, Dali2 scan, Dali2 gateway scan and HsBus discovery
        /// tasks.
        /// </summary>
        public CtrlEnum.ToolTaskStateEnum ToolTaskState { get; set; } = CtrlEnum.ToolTaskStateEnum.Idle;
        

        /// <summary>
        /// The four setters below are thin wrappers over ChangeTask, each for one flag.
        /// </summary>
        public void SetTaskDisasterRecovery(bool val)
        {
            ChangeTask(CtrlEnum.ToolTaskEnum.DisasterRecovery, val);
        }

        public void SetStatusTaskLive(bool val)
        {
            ChangeTask(CtrlEnum.ToolTaskEnum.Live, val);
        }

        public void SetStatusTaskDownload(bool val)
        {
            ChangeTask(CtrlEnum.ToolTaskEnum.Download, val);
        }

        public void SetStatusTaskDaliT8(bool val)
        {
            ChangeTask(CtrlEnum.ToolTaskEnum.DaliT8, val);
        }



        /// <summary>
        /// Sets or clears one ToolTask bit and refreshes the status bar only if the value actually
        /// changed. Example: with Live|Download set, ChangeTask(Download, false) leaves Live and
        /// forces UpdateState; calling it again finds no change and publishes nothing.
        /// </summary>
        public void ChangeTask(CtrlEnum.ToolTaskEnum task, bool isSet)
        {
            var toolTaskOld = ToolTask;
            if (isSet)
            {
                ToolTask |= task;
            }
            else
            {
                ToolTask &= ~(task);
            }


            if (toolTaskOld != ToolTask)
            {
                UpdateState(_state, true);
            }
        }

        /// <summary>
        /// Builds the status-bar task text from ToolTask in a fixed order, joining names with ", ".
        /// Example: Live and Download set gives the Live label, then ", ", then the Downloading
        /// label. The stop button appears only for the tasks that can be aborted this way: all
        /// flags except Live, Download, Upload and FwUpgrade.
        /// </summary>
        private void UpdateTaskToolText()
        {
            var toolTaskStop = false;

            var text = string.Empty;
            // Live is checked first, so it always leads the text; the checks below append in the
            // order they appear.
            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Live))
            {
                text = Ctrl.StatusBar.Live;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Download))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.Downloading;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Upload))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.Uploading;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.FwUpgrade))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.Upgrading;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.DiscoveryHsbus))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.Discovering;
                // Marks this task as one the stop button can end; the later blocks do the same for
                // their tasks.
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Dali2ScanGws))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }

                text += Ctrl.StatusBar.Dali2ScanGws;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Dali2Scan))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }

                text += Ctrl.StatusBar.Dali2Scan;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Dali2Cmds))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }

                text += Ctrl.StatusBar.Dali2Cmds;
                toolTaskStop = true;
            }


            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.DaliT8))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }

                text += Ctrl.StatusBar.DaliT8;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.DisasterRecovery))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.Disaster;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.TestMail))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.TestMail;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.TestModem))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.TestModem;
                toolTaskStop = true;
            }

            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.TestSms))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text += ", ";
                }
                text += Ctrl.StatusBar.TestSMS;
                toolTaskStop = true;
            }

            // Assigned even when empty; visibility below hides the item when no bit is set.
            BarTaskTool.Text = text;
            BarTaskTool.Tooltip = Ctrl.StatusBar.IDETask;
            BarTaskTool.IconPath = "StatusBar/Status/SystemSettingsBlack.svg";
            // Visible whenever any ToolTask bit is set, including Live alone.
            BarTaskTool.IsVisble = ToolTask != 0;

            BarTaskStop.Tooltip = Ctrl.StatusBar.StopTask;
            BarTaskStop.IconPath = "Generic/Warning.svg";
            // Visible only if one of the stoppable tasks above is running.
            BarTaskStop.IsVisble = toolTaskStop;
        }

        public bool IsLiveDataEnabled { get; set; } = false;

        public bool IsTaskInProgress { get; set; } = false;

        #endregion

        #region RemoteDispatcher Events
        /// <summary>
        /// Runs when the plain link opens. The state does not become Connected here; that happens
        /// in ConnectWithTls after the password step. Replacing the data object drops all values
        /// from an earlier session.
        /// </summary>
        private void RemoteDispatcher_Connected(object sender, DispatcherConnectArgs e)
        {
            _ctrlData = new CtrlData.CtrlData();
            _timerTimeout.Enabled = true;
        }

        /// <summary>
        /// Plain disconnect from the dispatcher leads to the normal disconnected state.
        /// </summary>
        private void RemoteDispatcher_Disconnected(object sender, DispatcherConnectArgs e)
        {
            OnDisconnected(CtrlEnum.CtrlState.Disconected, "Disconnected event");
        }

        /// <summary>
        /// A connection error leads to the error state, which shows the error icon on the connect
        /// button.
        /// </summary>
        private void RemoteDispatcher_ConnectionError(object sender, DispatcherErrorArgs e)
        {
            OnDisconnected(CtrlEnum.CtrlState.DisconectedError, "Error on connection ");
        }

        /// <summary>
        /// TLS traffic goes through the same handler as plain traffic.
        /// </summary>
        private void OnDataReceivedTls(object sender, DispatcherDataReceiveArgs e)
        {
            ManageMessage(e.Message);
        }

        private void OnDataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            ManageMessage(e.Message);
        }
        #endregion

        #region Connection Handling

        /// <summary>
        /// Refuses to start without an address or with a non-positive port and shows the
        /// connection-profile dialog instead, including the values that were found. Otherwise it
        /// starts a background task and returns at once.
        /// </summary>
        private void ConnectToCntrl()
        {
            if (string.IsNullOrEmpty(ControllerIpAddress) || ControllerPort <= 0)
            {
                var msgNoProfile = Showdlg.InfoConnectionProfile.Localize();
                msgNoProfile += $" [Ip={ControllerIpAddress} Port={ControllerPort}]";
                WorkSpace.Dialog.ShowDialogInfo(msgNoProfile, DialogChoices.Yes);
                return;
            }

            // The task sets Connecting, opens the plain link and then waits for the controller's
            // uuid message, which moves the state to Password.
            var task = new Task(() =>
            {
                UpdateState(CtrlEnum.CtrlState.Connecting);
                RemoteDispatcher.Connect(ControllerIpAddress, ControllerPort);

                var startate = DateTime.Now;
                // The loop keeps running in Password, so it ends only when ConnectWithTls reaches
                // Connected or a disconnect sets one of the disconnected states.
                while (_state == CtrlEnum.CtrlState.Connecting || _state == CtrlEnum.CtrlState.Password)
                {
                    // The 5-second limit applies only while still Connecting. Example: no uuid
                    // message after 5 s triggers OnDisconnected with DisconectedError, which ends
                    // the loop; once in Password there is no limit here.
                    if (_state == CtrlEnum.CtrlState.Connecting && DateTime.Now - startate >= TimeSpan.FromSeconds(5))
                    {
                        OnDisconnected(CtrlEnum.CtrlState.DisconectedError, "Timeout connection");
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
            });
            task.Start();
        }

        /// <summary>
        /// Runs on a background task and returns at once.
        /// </summary>
        public void DisconnectFromCntrl()
        {
            var task = new Task(() =>
            {
                UpdateState(CtrlEnum.CtrlState.Disconecting);
                RemoteDispatcher.Disconnect();
                // Gives the Disconnected event 100 ms to arrive before the state is forced.
                System.Threading.Thread.Sleep(100);
                // If no disconnect event changed the state in that time, OnDisconnected is called
                // directly so the status bar does not stay on Disconecting.
                if (_state != CtrlEnum.CtrlState.Disconected && _state != CtrlEnum.CtrlState.DisconectedError)
                {
                    OnDisconnected(CtrlEnum.CtrlState.Disconected, "Force to Disconnected status");
                }
            });
            task.Start();
        }

        /// <summary>
        /// Common end of every disconnect path: closes the plain link if still open, stops the
        /// timer, resets the controller clock block, stores the disconnect time as value and text,
        /// logs, moves to the given state and clears IsTaskInProgress.
        /// </summary>
        private void OnDisconnected(CtrlEnum.CtrlState state, string log)
        {
            // Needed for the timeout and error paths, where the link may still be open.
            if (RemoteDispatcher.IsConnected)
            {
                RemoteDispatcher.Disconnect();
            }

            // Stopping the timer halts the clock display and all CheckTimeout calls until the next
            // Connected event.
            _timerTimeout.Enabled = false;
            _ctrlData.Time.Reset();
            _ctrlData.DisconnectedTime = DateTime.Now;
            _ctrlData.DisconnectedTimeTxt = _ctrlData.DisconnectedTime.ToStringCurrentCulture();
            Logger.AddWarn(log, "Ctrl");
            UpdateState(state);
            IsTaskInProgress = false;
        }


        /// <summary>
        /// Uses the address currently held in ControllerIpAddress.
        /// </summary>
        public bool ConnectWithTls(string password)
        {
            return ConnectWithTls(ControllerIpAddress, password);
        }


        /// <summary>
        /// Opens the TLS link with a pre-shared key derived from the password. Returns false for a
        /// blank address, or when the link does not open, in which case the state becomes
        /// Disconected and a wrong-password warning is shown.
        /// </summary>
        public bool ConnectWithTls(string controllerIpAddress, string password)
        {
            if (string.IsNullOrWhiteSpace(controllerIpAddress))
            {
                return false;
            }

            // The uuid comes from the controller's uuid log message, so this must run after that
            // message has been handled.
            string uuid = _ctrlData.Psw.Uuid;
            // The key is derived by CryptHelper.GetPskBytes from the password and the uuid with
            // fixed numeric arguments; changing any input gives a different key, and the
            // controller then rejects the connection.
            var prshKey = CryptHelper.GetPskBytes(password, uuid, 9376, 32);
            RemoteTlsDispatcher.PreSharedKey = prshKey;

            RemoteTlsDispatcher.Connect(ControllerIpAddress, ControllerSecurePort);

            // A TLS link that fails to open is reported as a wrong password.
            if (!RemoteTlsDispatcher.IsConnected)
            {
                OnDisconnected(CtrlEnum.CtrlState.Disconected, Ctrl.Panel.Error.Password);
                WorkSpace.Dialog?.ShowDialogWarning(Ctrl.Panel.Error.Password, DialogChoices.Yes);
                return false;

            }

            Logger.AddInfo($"TLS Connect {ControllerIpAddress}:{ControllerSecurePort}", "Ctrl");
            // Only here does the state become Connected, so Live and the connected icons wait for
            // a successful TLS login.
            UpdateState(CtrlEnum.CtrlState.Connected);

            return true;            
        
        }

        /// <summary>
        /// Drops null messages. When the plain link is down the message is not sent and the status
        /// bar is refreshed instead. Otherwise the message gets its timeout armed in CtrlData, goes
        /// out over TLS, is logged, and is checked for a network-settings change.
        /// </summary>
        public void Send(IMessage msg)
        {
            if (msg == null)
            {
                return;
            }

            if (!IsConnected)
            {
                UpdateState(_state, true);
                return;
            }

            // The data block matching this message starts its timeout before the message goes out.
            _ctrlData.ActivateTimeout(msg);
            RemoteTlsDispatcher.Send(msg);
            // Task messages are logged by their system name, all others by message type.
            Logger.AddInfo(msg.body is TaskMessageBody body ? "Send " + body.SystemName : "Send " + msg.type, "Ctrl");
            // The cast yields null for every other body type, and ManageSetNetworkSettings returns
            // at once on null.
            ManageSetNetworkSettings(msg.body as CmtBody.MsgBodyToolSetNetworkSettings);
        }

        /// <summary>
        /// Enables live only when Connected and not already live. Turning on runs on the calling
        /// thread and blocks it for 600 ms before the Live bit is set. Turning off runs on a
        /// background task and is sent only once until UpdateState sees the Live bit cleared.
        /// </summary>
        public void ToggleLive()
        {
            if (!LiveOn && _state == CtrlEnum.CtrlState.Connected)
            {
                var msg = MsgFactoryLive.GetLiveCommandMsg(true);
                Send(msg);
                // The Live bit is set only after the pause, so the status bar changes 600 ms after
                // the command is sent.
                System.Threading.Thread.Sleep(600);
                SetStatusTaskLive(true);
            }
            else if (LiveOn)
            {
                // Repeated clicks while the off command is pending are ignored.
                if (!LiveDisableSent)
                {
                    var task = new Task(() =>
                    {
                        var msg = MsgFactoryLive.GetLiveCommandMsg(false);
                        Send(msg);
                        System.Threading.Thread.Sleep(600);
                        SetStatusTaskLive(false);
                        // Refreshes without force; a CtrlDataEvent follows only because
                        // SetStatusTaskLive already forced one when the bit changed.
                        UpdateState(_state);
                    });
                    task.Start();
                    // Set right after starting the task, so a second click made before the task
                    // runs is already blocked.
                    LiveDisableSent = true;
                }
            }
            else
            {
                // Reached when not live and not Connected, for example while Connecting or in
                // Password.
                Logger.AddWarn(string.Format(Errors.lgrErrLiveCmd,
                    _state.ToString(),
                    LiveOn.ToString()), "Ctrl");
            }
        }
        #endregion

        #region Timer Events
        /// <summary>
        /// Runs on a thread-pool thread every second while connected. It moves the displayed
        /// controller clock forward, runs every block's timeout check, asks for fresh master data
        /// when needed and forces a status-bar refresh.
        /// </summary>
        private void OnTimerTimeoutElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Skipped until a controller time has been received.
            if (_ctrlData.Time.TimeUtc > 0)
            {
                var pcNow = DateTime.Now;
                var epochCurrPc = DateTimeExtensions.ToEpochUtc(pcNow);

                // Time passed on the PC since the controller time was stored. Example: TimeUtc
                // 1000 stored at PC epoch 900 and the PC now at 960 gives 60, so the UTC display
                // shows 1060 in the same epoch units.
                var enlaps = epochCurrPc - _ctrlData.Time.TimeUtcPc;

                var epochUtc = _ctrlData.Time.TimeUtc + enlaps;
                var epochLocal = _ctrlData.Time.TimeLocal + enlaps;

                // Local and UTC controller times advance by the same amount; the PC's own time is
                // shown next to them.
                _ctrlData.Time.TimeLocalTxt = DateTimeExtensions.GetDateTimeFromEpoch(epochLocal).ToStringCurrentCulture();
                _ctrlData.Time.TimeUtcTxt = DateTimeExtensions.GetDateTimeFromEpoch(epochUtc).ToStringCurrentCulture();
                _ctrlData.Time.PcLocalTxt = pcNow.ToStringCurrentCulture();
            }

            // Each block checks its own pending request against its own limit.
            _ctrlData.Http.CheckTimeout();
            _ctrlData.DynDns.CheckTimeout();
            _ctrlData.Nwk.CheckTimeout();
            _ctrlData.Acl.CheckTimeout();
            _ctrlData.Time.CheckTimeout();
            // Master uses a timeout of 8, while the other blocks use their own default. Once its
            // connection info is that old, the connection and system info are asked for again.
            if (_ctrlData.Master.CheckTimeout(8) && _state == CtrlEnum.CtrlState.Connected)
            {
                Send(MsgFactoryLive.GetLiveConnectionInfoMsg());
                Send(MsgFactoryLive.GetLiveSystemInfoMsg());
            }
            _ctrlData.RemoteServer.CheckTimeout();

            // Forced, so a CtrlDataEvent is published every second while connected.
            UpdateState(_state, true);
        }
        #endregion

        #region SelectedProfile
        /// <summary>
        /// Copies address and ports from the active profile. Non-positive ports are written back
        /// into the profile as the defaults 10002 and 10000. With no profile the address becomes
        /// empty, which ConnectToCntrl rejects. A controller address given on the command line
        /// (-i) stands in place of the profile's for the whole session.
        /// </summary>
        public void UpdateSelectedProfile()
        {
            // In multi-project mode the profile comes from the controller settings, otherwise from
            // the workspace's active connection profile.
            _ctrlProfile = WorkSpace.IsMutiProjects() ? WorkSpace.GetCntrlSettings().Profile : WorkSpace.ConnProfileActive;
            if(_ctrlProfile != null)
            {
                // Defaults are written back into the profile itself, so later readers of the
                // profile see valid ports too.
                if(_ctrlProfile.ControllerPort <= 0)
                {
                    _ctrlProfile.ControllerPort = 10002;
                }
                if (_ctrlProfile.ControllerSecurePort <= 0)
                {
                    _ctrlProfile.ControllerSecurePort = 10000;
                }
                ControllerIpAddress = _ctrlProfile.Address;
                // After the write-back above these conditions always hold, so the profile values
                // are taken.
                ControllerPort = _ctrlProfile.ControllerPort > 0 ? _ctrlProfile.ControllerPort : 10002;
                ControllerSecurePort = _ctrlProfile.ControllerSecurePort > 0 ? _ctrlProfile.ControllerSecurePort : 10000;
            }
            else
            {
                ControllerIpAddress = string.Empty;
                ControllerPort = 10002;
                ControllerSecurePort = 10000;
            }
            if (!string.IsNullOrEmpty(WorkSpace.CmdCntrlIp))
                UpdateControllerIpAddress(WorkSpace.CmdCntrlIp);
            // Forced, so the status bar shows the new profile at once.
            UpdateState(_state, true);
        }
        #endregion

        #region Panel manager
        /// <summary>
        /// Sets the profile arrow to up or down and publishes CtrlDataEvent. The next UpdateState
        /// call puts the arrow back to down.
        /// </summary>
        public void UpdatePanelController(bool isOpen)
        {
            if (isOpen)
            {
                BarConnProf.IconPath = "Command/ArrowUp.svg";
            }
            else
            {
                BarConnProf.IconPath = "Command/ArrowDown.svg";
            }

            EventSrv.Publish(new CtrlDataEvent());
        }

        #endregion

        #region Message Handling
        /// <summary>
        /// Watches outgoing network-settings messages; called from Send for every message, null for
        /// all other types.
        /// </summary>
        private void ManageSetNetworkSettings(CmtBody.MsgBodyToolSetNetworkSettings msgBodyToolSetNetworkSettings)
        {
            if (msgBodyToolSetNetworkSettings == null)
            {
                return;
            }

            // bypass for controller with default IP address
            if (ControllerIpAddress.Equals("192.168.254.254"))
            {
                return;
            }

            //selected profile address is distinct from controller address
            //after the controller setting the IP address create a new profile
            if (msgBodyToolSetNetworkSettings.IpAddress != ControllerIpAddress)
            {
                // Copies the active profile with the new address and makes the copy active, so
                // later connections go to the address the controller was told to use.
                WorkSpace.CopyAndActivateNewConnProfileActive(msgBodyToolSetNetworkSettings.IpAddress);
            }
        }

        /// <summary>
        /// Writes one line with the header, the connection flag, the given state text and the
        /// elapsed seconds, through DebugHelper at its Disable level.
        /// </summary>
        private void DebugLogToFile(string logHeader, double elapsedTime, string state)
        {
            DebugHelper.PrintDebugLog($"{logHeader}: ctrl_connected={IsConnected} command_state={state} elapsed_time={elapsedTime}", DebugHelper.DebugLevel.Disable);
        }

        #endregion

        /// <summary>
        /// Sets only the address; ports and the status bar are left as they are.
        /// </summary>
        public void UpdateControllerIpAddress(string controllerIp)
        {
            ControllerIpAddress = controllerIp;
        }

        #region objects

        /// <summary>
        /// The accessors below look up their singleton or factory on every access and keep no
        /// reference.
        /// </summary>
        private static Project.Project Project => Model.Project.Project.GetInstance();

        private static WorkSpace.WorkSpace WorkSpace => Model.WorkSpace.WorkSpace.Instance;

        private static IEventService EventSrv => FactoryEventService.GetEventService();

        /// <summary>
        /// Plain link used for connect, disconnect and IsConnected.
        /// </summary>
        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();
        /// <summary>
        /// TLS link used for login and for every Send.
        /// </summary>
        private static IRemoteDispatcherTlsClient RemoteTlsDispatcher => DispatcherClientFactory.GetTlsRemoteDispatcherClient();
        private ILiveMessageFactory MsgFactoryLive => LiveMessageFactory.Instance;

        private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

        /// <summary>
        /// One logger for the class; AddInfo, AddWarn and AddError take a category text as second
        /// argument.
        /// </summary>
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();






        #region Connection

        /// <summary>
        /// Dispatches each received message by body type. Most cases store the body in the matching
        /// CtrlData block and force UpdateState, which is how the polling loops of the tasks see
        /// replies. Body types not listed are ignored.
        /// </summary>
        private void ManageMessage(IMessage message)
        {
            // Messages from the dispatcher client itself reset the error counter too.
            if (message.header is Header header && header.source == "SdsDispatcherClient")
            {
                _MsgErrorCount = 0;
            }

            switch (message.body)
            {
                // Live notifications go to OptionManager and do not refresh the status bar.
                case Body.MsgBodyLiveNotifySignals b:
                    OptionManager.Instance.ProcessLiveNotifySignals(b);
                    break;
                case Body.MsgBodyLiveNotifyStatusModules b:
                    OptionManager.Instance.ProcessLiveNotifyStatusModules(b);
                    break;
                case Body.MsgBodyLiveNotifyStatusFunctions b:
                    OptionManager.Instance.ProcessLiveNotifyStatusFunctions(b);
                    break;
                case Body.MsgBodyLiveNotifyParameters b:
                    OptionManager.Instance.ProcessLiveNotifyParameters(b);
                    break;
                case Body.MsgBodyCounterReset b:
                    OptionManager.Instance.ProcessLiveCounterReset(b);
                    break;
                case Body.MsgBodyLiveSignalDetails b:
                    OptionManager.Instance.ProcessLiveSignalDetails(b);
                    break;

                // Acl
                case CmtBody.MsgBodyToolGetAclSettings b:
                    // Same pattern in every case below: store the reply, then force a refresh so
                    // CtrlDataEvent is published even without a state change.
                    _ctrlData.Acl.UpdateGet(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolSetAclSettings b:
                    _ctrlData.Acl.UpdateSet(b);
                    UpdateState(_state, true);
                    break;

                // File Prepare
                case CmtBody.MsgBodyToolPrepareConfigurationFile b:
                    // This reply ends the FilePreparing waits of both the write and the read
                    // sequence.
                    _ctrlData.SecureKey.UpdateFilePrepare(b);
                    UpdateState(_state, true);
                    break;

                case Body.MsgBodyLiveConfigurationDownloadManageSftpKey b:
                    // This reply ends the key-creating and key-deleting waits.
                    _ctrlData.SecureKey.UpdateKey(b);
                    UpdateState(_state, true);
                    break;

                // Dyn Dns
                case CmtBody.MsgBodyToolGetDynDns b:
                    _ctrlData.DynDns.UpdateGet(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolSetDynDns b:
                    _ctrlData.DynDns.UpdateSet(b);
                    UpdateState(_state, true);
                    break;

                // Http
                case CmtBody.MsgBodyToolGetHttpsSettings b:
                    _ctrlData.Http.UpdateGet(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolSetHttpsSettings b:
                    _ctrlData.Http.UpdateSet(b);
                    UpdateState(_state, true);
                    break;

                // MasterInfo response
                case Body.MsgBodyLiveConnectionInfo b:
                    // Besides storing the connection info, this refreshes the master data whose
                    // age the timer checks with CheckTimeout(8).
                    _ctrlData.Master.UpdateGet(b);
                    // The Live bit is set straight on ToolTask, not through ChangeTask, so a live
                    // session started elsewhere is shown here; the forced refresh below updates
                    // the status bar.
                    if (_ctrlData.Master.TaskFlags.HasFlag(CtrlEnum.CtrlTaskEnum.Live))
                    {
                        ToolTask |= CtrlEnum.ToolTaskEnum.Live;
                    }

                    UpdateState(_state, true);
                    break;

                // Network
                case CmtBody.MsgBodyToolGetNetworkSettings b:
                    _ctrlData.Nwk.UpdateGet(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolSetNetworkSettings b:
                    _ctrlData.Nwk.UpdateSet(b);
                    UpdateState(_state, true);
                    break;

                // STATUS response
                case Body.MsgBodyLiveSystemInfo b:
                    // Fills the System block that the LAN, modem, signal, network, internet, USB
                    // and SD items read.
                    _ctrlData.System.Update(b);
                    UpdateState(_state, true);
                    break;

                // Time
                case CmtBody.MsgBodyToolGetDateTime b:
                    _ctrlData.Time.UpdateGet(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolSetDateTime b:
                    _ctrlData.Time.UpdateSet(b);
                    UpdateState(_state, true);
                    break;

                // FwUpgrade
                case CmtBody.MsgBodyToolPrepareFirmwareUpgrade b:
                    // The three firmware replies feed the waits of FirmwarePrepareSpace and
                    // FirmwareUpgrade.
                    _ctrlData.FwUpgrade.UpdatePrepare(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolFirmwareUpgradeFeedback b:
                    _ctrlData.FwUpgrade.UpdateFeedback(b);
                    UpdateState(_state, true);
                    break;
                case CmtBody.MsgBodyToolStartFirmwareUpgrade b:
                    _ctrlData.FwUpgrade.UpdateStart(b);
                    UpdateState(_state, true);
                    break;


                // param notify changed
                case Body.MsgBodyLiveNotifyChangedParameters b:
                    // Ends the wait in GatheringChangedData.
                    _ctrlData.Live.UpdateAllChanged(b);
                    UpdateState(_state, true);
                    break;

                // Dali
                case MsgBodyDaliT8Notify b:
                    // Ends the per-command wait in TaskDaliT8.
                    _ctrlData.DaliT8.UpdateNotify(b);
                    UpdateState(_state, true);
                    break;

                // Dali2
                case MsgBodyDali2Notify b:
                    // Scan notifications and items update the Dali2Scan block that TaskDali2Scan
                    // polls.
                    _ctrlData.Dali2Scan.UpdateNotify(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDali2Item b:
                    _ctrlData.Dali2Scan.UpdateItem(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDali2CmdsProgress b:
                    // Progress keeps the Dali2Cmds block running while a command is in work.
                    _ctrlData.Dali2Cmds.UpdateProgress(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDali2GwError b:
                    // The event is published before the error is stored, and no refresh follows.
                    var ev1 = new Dali2GwErrorEvent(b);
                    EventSrv.Publish(ev1);
                    _ctrlData.Dali2Cmds.UpdateGwError(b);
                    break;
                // Scan progress and gateway status are only forwarded as events; nothing is
                // stored.
                case MsgBodyDali2GwScanProgress b:
                    var ev2 = new Dali2GwScanProgressEvent(b);
                    EventSrv.Publish(ev2);
                    break;
                case MsgBodyDali2GwStatus b:
                    var ev3 = new Dali2GwStatusEvent(b);
                    EventSrv.Publish(ev3);
                    break;

                // Disaster recovery
                case MsgBodyDisasterRecoveryGetStorageSpace b:
                    _ctrlData.Storage.UpdateStorageSpace(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryServerTest b:
                    _ctrlData.RemoteServer.UpdateTest(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGeneratePreSharedKey b:
                    _ctrlData.RemoteServer.UpdateGetKey(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryFtpServerPasswordGet b:
                    _ctrlData.RemoteServer.UpdateGetPassword(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryFtpServerPasswordSave b:
                    _ctrlData.RemoteServer.UpdateSavePassword(b);
                    UpdateState(_state, true);
                    break;
                // The only disaster-recovery reply here that is stored without a refresh.
                case MsgBodyDisasterRecoverySetPassword b:
                    _ctrlData.BackupPassw.UpdateSetPassword(b);
                    break;
                case MsgBodyDisasterRecoveryGetPassword b:
                    _ctrlData.BackupPassw.UpdateGetPassword(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryBackupExecute b:
                    _ctrlData.BackupExecute.UpdateSetBackupExecute(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryBackupAbort b:
                    _ctrlData.BackupAbort.UpdateSetBackupAbort(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGetRecoveryList b:
                    _ctrlData.BackupList.UpdateGetRecoveryList(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryRestoreExecute b:
                    _ctrlData.BackupRestore.UpdateSetRestoreExecute(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGetBackupEstimation b:
                    _ctrlData.BackupEstimation.UpdateGetBackupEstimation(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGetOperationRunning b:
                    // The previous operation is read before the update so a change can be
                    // detected.
                    var operationRunning = _ctrlData.BackupRunning.Operation;
                    _ctrlData.BackupRunning.UpdateOperationRunning(b);
                    // A backup or restore started or ended on the controller.
                    if (_ctrlData.BackupRunning.Operation != operationRunning)
                        EventSrv.Publish(new DisasterRecoveryOperationRunningEvent(_ctrlData.BackupRunning.Operation, _ctrlData.BackupRunning.Result));
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGetBackupLog b:
                    _ctrlData.BackupLog.UpdateBackupLogs(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryGetBackupLogRun b:
                    _ctrlData.BackupLog.UpdateBackupLogsRun(b);
                    UpdateState(_state, true);
                    break;
                case MsgBodyDisasterRecoveryPrepareStorageSpace b:
                    _ctrlData.BackupPrepare.UpdateBackupSetPrepareStorageSpace(b);
                    UpdateState(_state, true);
                    break;

                // Download
                case MsgBodyActivationProgress b:
                    _ctrlData.Download.UpdateActivateProgress(b);
                    UpdateState(_state, true);
                    break;

                // Activation
                case TaskMessageBody b:
                    if (b.Token is ActivationStartToken aStart1)
                    {
                        _ctrlData.Download.UpdateActivateStart(aStart1);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is ActivationProgressToken aProgress1)
                    {
                        _ctrlData.Download.UpdateActivateProgress(aProgress1);
                        UpdateState(_state, true);
                    }

                    else if (b.Token is ActivationProgressHsBusToken aProgress2)
                    {
                        _ctrlData.Download.UpdateActivateProgressHsBus(aProgress2);
                        UpdateState(_state, true);
                    }

                    else if (b.Token is ActivationEndToken aEnd1)
                    {
                        _ctrlData.Download.UpdateActivateEnd(aEnd1);
                        UpdateState(_state, true);
                    }
                    // Hsbus discovery
                    else if (b.Token is Remote.Tasks.DiscoveryHsBus.StartToken t20)
                    {
                        _ctrlData.DiscoveryHsBus.UpdateStart(t20);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.DiscoveryHsBus.ProgressToken t100)
                    {
                        _ctrlData.DiscoveryHsBus.UpdateProgress(t100);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.DiscoveryHsBus.ResultToken t110)
                    {
                        _ctrlData.DiscoveryHsBus.UpdateResult(t110);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.DiscoveryHsBus.EndToken t30)
                    {
                        _ctrlData.DiscoveryHsBus.UpdateEnd(t30);
                        UpdateState(_state, true);
                    }
                    // Dali Scan
                    else if (b.Token is Remote.Tasks.Dali2Scan.StartToken t40)
                    {
                        _ctrlData.Dali2Scan.UpdateStart(t40);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.Dali2Scan.EndToken t50)
                    {
                        _ctrlData.Dali2Scan.UpdateEnd(t50);
                        UpdateState(_state, true);
                    }
                    // Dali Cmds
                    else if (b.Token is Remote.Tasks.Dali2Cmds.StartToken t60)
                    {
                        _ctrlData.Dali2Cmds.UpdateStart(t60);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.Dali2Cmds.EndToken t70)
                    {
                        _ctrlData.Dali2Cmds.UpdateEnd(t70);
                        UpdateState(_state, true);
                    }

                    // Dali Scan gws
                    else if (b.Token is Remote.Tasks.Dali2ScanGws.StartToken t61)
                    {
                        _ctrlData.Dali2ScanGws.UpdateStart(t61);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.Dali2ScanGws.EndToken t71)
                    {
                        _ctrlData.Dali2ScanGws.UpdateEnd(t71);
                        UpdateState(_state, true);
                    }

                    // Task Test mail
                    else if (b.Token is Remote.Tasks.TestMail.ProgressToken t80)
                    {
                        _ctrlData.TestMail.UpdateProgress(t80);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.TestMail.EndToken t90)
                    {
                        _ctrlData.TestMail.UpdateEnd(t90);
                        UpdateState(_state, true);
                    }

                    // Task Test Modem
                    else if (b.Token is Remote.Tasks.TestModem.ProgressToken t81)
                    {
                        _ctrlData.TestModem.UpdateProgress(t81);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.TestModem.EndToken t91)
                    {
                        _ctrlData.TestModem.UpdateEnd(t91);
                        UpdateState(_state, true);
                    }

                    // Task Test SMS
                    else if (b.Token is Remote.Tasks.TestSms.ProgressToken t82)
                    {
                        _ctrlData.TestSms.UpdateProgress(t82);
                        UpdateState(_state, true);
                    }
                    else if (b.Token is Remote.Tasks.TestSms.EndToken t92)
                    {
                        _ctrlData.TestSms.UpdateEnd(t92);
                        UpdateState(_state, true);
                    }


                    else
                    {
                        Logger.AddError(string.Format(Errors.lgrErrTaskToken), "Ctrl");
                    }
                    break;

                // CMT
                case CmtBody.MsgBodyToolHardwareReset _:
                    // The three reset replies all end the session from the tool side, because the
                    // controller is being reset.
                    Logger.AddInfo("MsgBodyToolHardwareReset ", "Ctrl");
                    DisconnectFromCntrl();
                    break;

                case CmtBody.MsgBodyToolResetConfiguration _:
                    Logger.AddInfo("MsgBodyToolResetConfiguration ", "Ctrl");
                    DisconnectFromCntrl();
                    break;

                // factory reset
                case CmtBody.MsgBodyToolFactoryReset _:
                    Logger.AddInfo("MsgBodyToolFactoryReset ", "Ctrl");
                    DisconnectFromCntrl();
                    break;

                // Protection
                case CmtBody.MsgBodyToolChangeProtection b:
                    Logger.AddInfo("MsgBodyToolChangeProtection ", "Ctrl");
                    // The reply is stored before the result is checked.
                    _ctrlData.Psw.UpdateSet(b);

                    // On failure a dialog tells a wrong old password apart from any other change
                    // error.
                    if (!_ctrlData.Psw.ChangedOk)
                    {
                        if (_ctrlData.Psw.WrongOldPwd)
                        {
                            WorkSpace.Dialog?.ShowDialogError(Showdlg.ErrWrongPassword.Localize(), DialogChoices.Yes);
                        }
                        else
                        {
                            WorkSpace.Dialog?.ShowDialogError(Showdlg.ErrPasswordChang.Localize(), DialogChoices.Yes);
                        }
                    }

                    // Disconnects after every protection change, whether it worked or not.
                    DisconnectFromCntrl();
                    break;

                // Controller log
                case MsgBodyLog b:
                    // ERROR and WARN both count. Example: five in a row give counts 1 to 5; at 5
                    // the counter goes back to 0 and the tool disconnects. Any other log level in
                    // between resets the count.
                    if (b.Level == MsgBodyLog.LogLevel.ERROR || b.Level == MsgBodyLog.LogLevel.WARN)
                    {
                        _MsgErrorCount++;
                        Logger.AddError(string.Format(Errors.lgrErrCtrlProblem, _MsgErrorCount.ToString(), b.UserMessage), "Ctrl");
                        if (_MsgErrorCount >= _MsgErrorMax)
                        {
                            Logger.AddError(string.Format( Errors.lgrErrMaxProblem,b.UserMessage), "Ctrl");
                            _MsgErrorCount = 0;
                            // The state changes to Disconecting at once, before the background
                            // disconnect task starts.
                            UpdateState(CtrlEnum.CtrlState.Disconecting);
                            DisconnectFromCntrl();
                        }
                    }
                    else
                    {
                        // Non-error log messages also carry control texts, checked by
                        // SystemMessage below.
                        _MsgErrorCount = 0;
                        Logger.AddInfo("MsgBodyLog ", "Ctrl");
                        if (b.SystemMessage.Equals("unsecure_connection"))
                        {
                            _ctrlData.Psw.PswEntered = true;
                            // Secure is true unless UserMessage is exactly "1".
                            _ctrlData.Psw.Secure = (b.UserMessage != "1");
                            Logger.AddInfo($"Received unsecure_connection message [Secure={_ctrlData.Psw.Secure}]", "Ctrl");
                        }
                        else if (b.SystemMessage.Equals("uuid"))
                        {
                            // Entering Password ends the 5-second limit of the connect loop.
                            UpdateState(CtrlEnum.CtrlState.Password);
                            // Format is uuid;flag. Example "abc;1" gives Uuid "abc" and PswDef
                            // true; "abc" alone gives the uuid and leaves PswDef unchanged. Split
                            // always returns at least one element.
                            var data = b.UserMessage.Split(';');
                            if (data.Length >= 1)
                            {
                                _ctrlData.Psw.Uuid = data[0];
                            }

                            if (data.Length > 1)
                            {
                                _ctrlData.Psw.PswDef = data[1] == "1";
                            }

                            Logger.AddInfo($"Received uuid message [PswDef={_ctrlData.Psw.PswDef}]", "Ctrl");

                            _ctrlData.Psw.DataReceived = true;
                            // A secure controller still on its default password asks the user to
                            // change it.
                            if (_ctrlData.Psw.Secure && _ctrlData.Psw.PswDef)
                            {
                                _ctrlData.Psw.PswChangeEvent = true;
                            }
                            else if (!_ctrlData.Psw.PswDef)
                            {
                                _ctrlData.Psw.PswEnterEvent = true;
                            }

                            // With the default password the TLS login is tried at once with the
                            // built-in password; otherwise the UI is asked to collect the
                            // password.
                            if (_ctrlData.Psw.PswDef)
                            {
                                var password = "admin";
                                ConnectWithTls(password);
                            }
                            else
                            {
                                _ctrlData.Psw.PswEnterEvent = true;
                            }
                        }
                        else if (b.SystemMessage.Equals("password_change"))
                        {
                            // Asks for a new password only when the password is not the default
                            // and its length is below the minimum.
                            var foundError = false;
                            if (!_ctrlData.Psw.PswDef)
                            {
                                if (_ctrlData.Psw.PswLength < _ctrlData.Psw.PswMinLength)
                                {
                                    foundError = true;
                                }
                            }

                            if (foundError)
                            {
                                _ctrlData.Psw.PswChangeEvent = true;
                            }
                        }
                        else if (b.SystemMessage.Equals("connectedAddress"))
                        {
                            // Fields 1 to 3 hold site name, address and port, and are used only
                            // when more than three fields exist; field 0 is not read.
                            var data = b.UserMessage.Split(';');
                            var controllerSiteName = "";
                            var controllerIpAddressOther = "";
                            var controllerPortOther = "";
                            if (data.Length > 3)
                            {
                                controllerSiteName = data[1];
                                controllerIpAddressOther = data[2];
                                controllerPortOther = data[3];
                            }
                            Logger.AddInfo($"Received connectedAddress message [Name={controllerSiteName} Ip={controllerIpAddressOther} Port={controllerPortOther}]", "Ctrl");

                            var msgConnectedTo = Controller.UserMessages.Warnings.AlreadyConnectedTo;
                            // Address and port are shown joined by ':'.
                            var msgAlreadyConnectedTo = string.Format(msgConnectedTo, controllerSiteName, controllerIpAddressOther + ':' + controllerPortOther);

                            WorkSpace.Dialog?.ShowDialogWarning(msgAlreadyConnectedTo, DialogChoices.Yes);
                        }
                    }

                    break;

                // Database reset
                case Remote.ResetDb.MessageBodies.MsgBodyGetResetDbStatus b:
                    // Resetting in this block drives the database-reset status-bar item.
                    _ctrlData.ResetDbStatus.UpdateResetDbStatus(b);
                    UpdateState(_state, true);
                    break;

                case CmtBody.MsgBodyToolResetDb b:
                    // The reset reply is only logged; nothing is stored.
                    if (b.Executed)
                    {
                        Logger.AddInfo(Controller.UserMessages.Infos.DbResetCmdOk, "Ctrl");
                    }
                    else
                    {
                        Logger.AddError(Controller.UserMessages.Errors.DbResetCmdError, "Ctrl");
                    }

                    break;
            }
        }

        /// <summary>
        /// True when the link is secure and still uses the default password; in that case Connected
        /// is shown as Password and live stays off.
        /// </summary>
        protected bool IsFactoryPassword => (_ctrlData.Psw.Secure && _ctrlData.Psw.PswDef);

        /// <summary>
        /// Stores the new state and rewrites every status-bar item from it, from ToolTask and from
        /// the current CtrlData. A CtrlDataEvent is published only if the state changed or force is
        /// set, which is why callers that only change data pass true.
        /// </summary>
        private void UpdateState(CtrlEnum.CtrlState val, bool force = false)
        {
            // The previous state is kept so ConnectEvent and the publish check can detect a
            // change.
            var lastState = _state;
            _state = val;

            switch (_state)
            {
                // Every state other than Connected clears the Live bit and disables the live
                // command; only the connect button's icon and enabled flag differ.
                case CtrlEnum.CtrlState.Disconected:
                    ToolTask = ToolTask & ~(CtrlEnum.ToolTaskEnum.Live);
                    CmdLiveEnable = false;
                    BarCmdCtrl.IsEnabled = true;
                    BarCmdCtrl.IconPath = "StatusBar/Command/Connect.svg";
                    BarCmdCtrl.Tooltip = _state.ToString();
                    BarCmdLive.IsEnabled = false;
                    break;

                case CtrlEnum.CtrlState.DisconectedError:
                    ToolTask = ToolTask & ~(CtrlEnum.ToolTaskEnum.Live);
                    CmdLiveEnable = false;
                    BarCmdCtrl.IsEnabled = true;
                    BarCmdCtrl.IconPath = "StatusBar/Command/ConnectError.svg";
                    BarCmdCtrl.Tooltip = _state.ToString();
                    BarCmdLive.IsEnabled = false;
                    break;

                case CtrlEnum.CtrlState.Disconecting:
                    ToolTask = ToolTask & ~(CtrlEnum.ToolTaskEnum.Live);
                    CmdLiveEnable = false;
                    // The connect button is disabled during the two transition states so a second
                    // click cannot start another connect or disconnect.
                    BarCmdCtrl.IsEnabled = false;
                    BarCmdCtrl.IconPath = "StatusBar/Command/Disconnecting.svg";
                    BarCmdCtrl.Tooltip = _state.ToString();
                    BarCmdLive.IsEnabled = false;
                    break;

                case CtrlEnum.CtrlState.Connecting:
                    ToolTask = ToolTask & ~(CtrlEnum.ToolTaskEnum.Live);
                    CmdLiveEnable = false;
                    BarCmdCtrl.IsEnabled = false;
                    BarCmdCtrl.IconPath = "StatusBar/Command/Connecting.svg";
                    BarCmdCtrl.Tooltip = _state.ToString();
                    BarCmdLive.IsEnabled = false;
                    break;

                case CtrlEnum.CtrlState.Password:
                    ToolTask = ToolTask & ~(CtrlEnum.ToolTaskEnum.Live);
                    CmdLiveEnable = false;
                    BarCmdCtrl.IsEnabled = true;
                    BarCmdCtrl.IconPath = "Ctrl/Password/SecurityLevel4.svg";
                    BarCmdCtrl.Tooltip = _state.ToString();
                    BarCmdLive.IsEnabled = false;
                    break;

                case CtrlEnum.CtrlState.Connected:
                    // With the factory password, Connected looks like Password: live stays off and
                    // ConnectEvent is false.
                    if (IsFactoryPassword)
                    {
                        CmdLiveEnable = false;
                        BarCmdCtrl.IsEnabled = true;
                        BarCmdCtrl.IconPath = "Ctrl/Password/SecurityLevel4.svg";
                        BarCmdCtrl.Tooltip = CtrlEnum.CtrlState.Password.ToString();
                        BarCmdLive.IsEnabled = false;
                        ConnectEvent = false;
                    }
                    else
                    {
                        CmdLiveEnable = true;
                        BarCmdCtrl.IsEnabled = true;
                        BarCmdCtrl.IconPath = "StatusBar/Command/Disconnect.svg";
                        BarCmdCtrl.Tooltip = CtrlEnum.CtrlState.Connected.ToString();
                        BarCmdLive.IsEnabled = true;
                        // True only when arriving from another state; later refreshes in Connected
                        // set it to false.
                        ConnectEvent = lastState != CtrlEnum.CtrlState.Connected;
                    }
                    break;
            }

            // Derived after the switch, so the cleared Live bit of a disconnected state is already
            // reflected.
            LiveOn = ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Live);

            // While a live-off command is pending the live icon is left as it is. Once the Live
            // bit is gone the pending mark is cleared, and the next call updates the icon.
            if (LiveDisableSent == false)
            {
                if (LiveOn)
                {

                    BarCmdLive.IconPath = "StatusBar/Command/LiveDisable.svg";
                    BarCmdLive.Tooltip = Ribbon.Cmd.LiveOff;
                }
                else
                {
                    BarCmdLive.IconPath = "StatusBar/Command/LiveEnable.svg";
                    BarCmdLive.Tooltip = Ribbon.Cmd.LiveOn;
                }
            }
            else if (LiveOn == false)
            {
                LiveDisableSent = false;
            }

            // Any bit counts, including Live alone.
            TaskOn = ToolTask != 0;





            // Index of the loaded project; in multi-project mode values 1 to 10 choose a numbered
            // icon, and any other value falls back to the plain icon.
            var projLoad = WorkSpace.GetProjectLoaded();

            if (WorkSpace.IsMutiProjects())
            {
                switch (projLoad)
                {
                    case 1:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_1.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P1;
                        break;
                    case 2:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_2.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P2;
                        break;
                    case 3:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_3.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P3;
                        break;
                    case 4:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_4.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P4;
                        break;
                    case 5:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_5.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P5;
                        break;
                    case 6:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_6.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P6;
                        break;
                    case 7:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_7.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P7;
                        break;
                    case 8:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_8.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P8;
                        break;
                    case 9:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_9.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P9;
                        break;
                    case 10:
                        BarProj.IconPath = "StatusBar/Command/Mult_Cfg_10.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.P10;
                        break;
                    default:
                        BarProj.IconPath = "Project/Px.svg";
                        BarProj.Tooltip = Ctrl.StatusBar.EditConnection;
                        break;
                }
            }
            else
            {
                BarProj.IconPath = "Project/Px.svg";
                BarProj.Tooltip = Ctrl.StatusBar.EditConnection;
            }

            // The project and profile items can only be changed while disconnected.
            BarProj.IsEnabled = !IsConnected;



            // Resets the arrow that UpdatePanelController may have turned up.
            BarConnProf.IconPath = "Command/ArrowDown.svg";
            BarConnProf.Tooltip = Ctrl.StatusBar.SelectController;
            BarConnProf.IsEnabled = !IsConnected;

            if (IsConnected)
            {
                BarConnCtrl.IconPath = "StatusBar/Status/Connected.svg";
                BarConnCtrl.Tooltip = Ctrl.StatusBar.IsConnected;
                // Enabled the same way as the connect button, which the switch above has set.
                BarConnCtrl.IsEnabled = BarCmdCtrl.IsEnabled;
            }
            else
            {
                BarConnCtrl.IconPath = "StatusBar/Status/NotConnected.svg";
                BarConnCtrl.Tooltip = Ctrl.StatusBar.IsNotConnected;
                BarConnCtrl.IsEnabled = BarCmdCtrl.IsEnabled;
            }

            if (_ctrlData.Master.HsBusTermination)
            {
                BarHsBusTerm.IconPath = "StatusBar/Status/HSBUSTermResOK.svg";
                BarHsBusTerm.Tooltip = Ctrl.StatusBar.BusConnected;
                // Shown only when connected and once master data has arrived.
                BarHsBusTerm.IsVisble = IsConnected && _ctrlData.Master.DataReceived;
            }
            else
            {
                BarHsBusTerm.IconPath = "StatusBar/Status/HSBUSTermResNO.svg";
                BarHsBusTerm.Tooltip = Ctrl.StatusBar.BusMissing;
                BarHsBusTerm.IsVisble = IsConnected && _ctrlData.Master.DataReceived;
            }

            // ModemStatus decides which items show. Example: 0 shows LAN only; 1 shows LAN and an
            // inactive modem; 2 shows an active modem and hides LAN.
            if (_ctrlData.System.LanStatus)
            {
                BarConnLan.IconPath = "StatusBar/Status/ActiveLAN.svg";
                BarConnLan.Tooltip = Ctrl.StatusBar.LanActive;
                BarConnLan.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus < 2;
            }
            else
            {
                BarConnLan.IconPath = "StatusBar/Status/InactiveLAN.svg";
                BarConnLan.Tooltip = Ctrl.StatusBar.LanNotActive;
                BarConnLan.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus < 2;
            }

            if (_ctrlData.System.ModemStatus == 2)
            {
                BarModem.IconPath = "StatusBar/Status/ActiveModem.svg";
                BarModem.Tooltip = Ctrl.StatusBar.ModemActive;
                BarModem.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus > 0;
            }
            else
            {
                BarModem.IconPath = "StatusBar/Status/InactiveModem.svg";
                BarModem.Tooltip = Ctrl.StatusBar.ModemNotActive;
                BarModem.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus > 0;
            }

            // Empty, None and Unknown hide the network item.
            if (string.IsNullOrEmpty(_ctrlData.System.MobileConnectionOn))
            {
                BarNetwork.IsVisble = false;
            }
            else if (_ctrlData.System.MobileConnectionOn.Equals("None") || _ctrlData.System.MobileConnectionOn.Equals("Unknown"))
            {
                BarNetwork.IsVisble = false;
            }
            else
            {
                // 2G and 3G share one icon. Any other value keeps the icon from the last call
                // while still setting tooltip and visibility.
                if (_ctrlData.System.MobileConnectionOn.Equals("2G") || _ctrlData.System.MobileConnectionOn.Equals("3G"))
                {
                    BarNetwork.IconPath = "StatusBar/Status/Active3G.svg";
                }
                else if (_ctrlData.System.MobileConnectionOn.Equals("4G"))
                {
                    BarNetwork.IconPath = "StatusBar/Status/Active4G.svg";
                }

                BarNetwork.Tooltip = _ctrlData.System.ModemProvider;
                BarNetwork.IsVisble = IsConnected && _ctrlData.System.DataReceived &&
                                      _ctrlData.System.ModemStatus > 0 && !string.IsNullOrEmpty(_ctrlData.System.ModemProvider);
            }

            if (_ctrlData.System.InternetStatus)
            {
                BarConnInt.IconPath = "StatusBar/Status/InternetConnectionActive.svg";
                // When internet is active over neither the modem nor LAN, the tooltip keeps its
                // earlier text.
                if (_ctrlData.System.ModemStatus == 2)
                {
                    BarConnInt.Tooltip = Ctrl.StatusBar.InternetMobile;
                }
                else if (_ctrlData.System.LanStatus)
                {
                    BarConnInt.Tooltip = Ctrl.StatusBar.InternetLan;
                }
                BarConnInt.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }
            else
            {
                BarConnInt.IconPath = "StatusBar/Status/InternetConnectionInactive.svg";
                BarConnInt.Tooltip = Ctrl.StatusBar.InternetNotActive;
                BarConnInt.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }

            // Values of -50 and above, including 0, are shown as not registered. Example: -95
            // shows low signal, -85 mid, -70 high, and -100 or below no signal; the dBm value is
            // added to each tooltip except no signal.
            if (_ctrlData.System.ModemSignalStrength < -50)
            {
                int signalStrength = _ctrlData.System.ModemSignalStrength;
                if (signalStrength <= -100)
                {
                    BarSignal.IconPath = "StatusBar/Status/SMSOnNoSignal.svg";
                    BarSignal.Tooltip = Ctrl.StatusBar.NoSignal;

                }
                else if ((signalStrength > -100) && (signalStrength <= -90))
                {
                    BarSignal.IconPath = "StatusBar/Status/SMSOnLowSignal.svg";
                    BarSignal.Tooltip = Ctrl.StatusBar.PoorSignal + $" ({signalStrength} dBm)";
                }
                else if ((signalStrength > -90) && (signalStrength <= -80))
                {
                    BarSignal.IconPath = "StatusBar/Status/SMSOnMidSignal.svg";
                    BarSignal.Tooltip = Ctrl.StatusBar.GoodSignal + $" ({signalStrength} dBm)";
                }
                else if (signalStrength > -80)
                {
                    BarSignal.IconPath = "StatusBar/Status/SMSOnHighSignal.svg";
                    BarSignal.Tooltip = Ctrl.StatusBar.ExcellentSignal + $" ({signalStrength} dBm)";
                }
                BarSignal.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus > 0;
            }
            else
            {
                BarSignal.IconPath = "StatusBar/Status/SMSOnNoSignal.svg";
                BarSignal.Tooltip = Ctrl.StatusBar.ModemNotRegistered;
                BarSignal.IsVisble = IsConnected && _ctrlData.System.DataReceived && _ctrlData.System.ModemStatus > 0;
            }

            if (_ctrlData.System.Usb)
            {
                BarUsb.IconPath = "StatusBar/Status/USBInserted.svg";
                BarUsb.Tooltip = Ctrl.StatusBar.USB;
                BarUsb.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }
            else
            {
                BarUsb.IconPath = "StatusBar/Status/USBNotInserted.svg";
                BarUsb.Tooltip = Ctrl.StatusBar.NoUSB;
                BarUsb.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }

            if (_ctrlData.System.Sd)
            {
                BarSd.IconPath = "StatusBar/Status/SDInserted.svg";
                BarSd.Tooltip = Ctrl.StatusBar.SD;
                BarSd.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }
            else
            {
                BarSd.IconPath = "StatusBar/Status/SDNotInserted.svg";
                BarSd.Tooltip = Ctrl.StatusBar.NoSD;
                BarSd.IsVisble = IsConnected && _ctrlData.System.DataReceived;
            }

            // The database-reset item is rewritten only when its visibility must change, so
            // repeated refreshes leave it untouched.
            if (_ctrlData.ResetDbStatus.Resetting)
            {
                if(BarResetDb.IsVisble == false) { 
                BarResetDb.Tooltip = string.Empty;
                BarResetDb.IsVisble = true;
                BarResetDb.IconPath = "StatusBar/Status/DatabaseDeletionWarning3.svg";

            }
            }
            else
            {
                if (BarResetDb.IsVisble == true)
                {
                BarResetDb.Tooltip = Database.DatabaseCommands.DbResetting;
                BarResetDb.IsVisble = false;
                BarResetDb.IconPath = "StatusBar/Status/DatabaseDeletionWarning3.svg";
            }
            }
            
            // Both backup kinds share a working icon; a restore uses the restore title.
            if (_ctrlData.BackupRunning.Operation == DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None)
            {
                BarBackupRestore.IsVisble = false;
                BarBackupRestore.Tooltip = string.Empty;
                BarBackupRestore.IconPath = "StatusBar/Status/DisasterRecoveryIdle.svg";
            }
            else
            {
                if (_ctrlData.BackupRunning.Operation == DisasterRecoveryOperationRunningEvent.OperationRunningEnum.Backup ||
                    _ctrlData.BackupRunning.Operation == DisasterRecoveryOperationRunningEvent.OperationRunningEnum.FastBackup)
                {
                    BarBackupRestore.IsVisble = true;
                    BarBackupRestore.Tooltip = Ctrl.Backup.Planned.StatusBackupInProgress;
                    BarBackupRestore.IconPath = "StatusBar/Status/DisasterRecoveryWorking.svg";
                }
                else if (_ctrlData.BackupRunning.Operation == DisasterRecoveryOperationRunningEvent.OperationRunningEnum.Restore)
                {
                    BarBackupRestore.IsVisble = true;
                    BarBackupRestore.Tooltip = Ctrl.Backup.Restore.Title;
                    BarBackupRestore.IconPath = "StatusBar/Status/DisasterRecoveryWorking.svg";
                }
            }

            // Task text and stop button follow the ToolTask value set above.
            UpdateTaskToolText();

            // The Master block fills the controller-task item; it shows only when connected and
            // the block has given it text.
            _ctrlData.Master.UpdateTask(BarTaskCtrl);
            BarTaskCtrl.IsVisble = (IsConnected && !string.IsNullOrEmpty(BarTaskCtrl.Text));

            // With force false and an unchanged state, nothing is published even though the items
            // were rewritten.
            if (_state != lastState || force)
            {
                EventSrv.Publish(new CtrlDataEvent());
            }
        }
        #endregion


        #region Integration with Dali2

        /// <summary>
        /// Returns false only when not connected; otherwise starts a background task and returns
        /// true at once. The task sends the items one at a time and waits for each to leave Running
        /// before sending the next.
        /// </summary>
        public bool TaskDali2Cmds(IList<CmdsTaskItem> taskToDo)
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "Dali2");
                return false;
            }

            Logger.AddInfo("Start Task Dali2Cmds", "Dali2");

            var task = new Task(() =>
            {
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Running;
                ToolTask |= CtrlEnum.ToolTaskEnum.Dali2Cmds;

                _taskStop = false;

                // 1-based index sent with the total count, so the controller gets 1 of 3, 2 of 3
                // and so on.
                var i = 1;
                foreach (var item in taskToDo)
                {
                    // The progress stamp and Running state are set before sending so the wait
                    // below does not see the result of the previous item.
                    _ctrlData.Dali2Cmds.TimeStampProgress = DateTime.Now;
                    _ctrlData.Dali2Cmds.State = CtrlDataEnum.Running;
                    var msg = MsgFactory.GetStartTaskDali2Cmds(item.Typ, item.GwSin, item.Cmds, item.GearSa,
                        item.GearSaNew, item.DevSa, item.InstIndex, i, taskToDo.Count);
                    Send(msg);

                    // Polls once a second until the block reports it is no longer running, the
                    // link drops or a stop is requested.
                    while (!_taskStop && IsConnected)
                    {
                        System.Threading.Thread.Sleep(1000);
                        if (_ctrlData.Dali2Cmds.IsNotRunning())
                        {
                            break;
                        }
                    }

                    i++;

                    // Checks run in a fixed order: disconnect first, then user abort, then the
                    // item's result. Any item not ending in Endeed ends the whole task with an
                    // error.
                    if (!IsConnected)
                    {
                        ToolTaskState = CtrlEnum.ToolTaskStateEnum.Disconected;
                        EndTaskDali2Cmds("Task Dali2Cmds is aborted");
                        return;
                    }

                    if (_taskStop)
                    {
                        ToolTaskState = CtrlEnum.ToolTaskStateEnum.Aborted;
                        EndTaskDali2Cmds("Task Dali2Cmds is aborted by user");
                        return;
                    }

                    if (_ctrlData.Dali2Cmds.State != CtrlDataEnum.Endeed)
                    {
                        ToolTaskState = CtrlEnum.ToolTaskStateEnum.Error;
                        EndTaskDali2Cmds("Task Dali2Cmds completed with errors");
                        return;
                    }
                }

                // The end event is published before ToolTaskState returns to Idle.
                EndTaskDali2Cmds("Task Dali2Cmds completed", false);
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Idle;
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Clears the flag, refreshes the status bar, logs by severity and publishes
        /// Dali2EndTaskCmdsEvent with the error flag.
        /// </summary>
        private void EndTaskDali2Cmds(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.Dali2Cmds);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "Dali2");
            }
            else
            {
                Logger.AddInfo(log, "Dali2");
            }

            var ev1 = new Dali2EndTaskCmdsEvent(err);
            EventSrv.Publish(ev1);
        }

        #endregion

        #region Integration with DISCOVER GW Dali2

        /// <summary>
        /// Same shape as TaskDali2Cmds with a single request: mark Running, send the scan for the
        /// gateway and mode, poll once a second and judge the result.
        /// </summary>
        public bool TaskDali2Scan(int gwSin, int mode)
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "Dali2");
                return false;
            }

            Logger.AddInfo("Starting Dali2 scan procedure!", "Dali2");

            var task = new Task(() =>
            {
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Running;
                ToolTask |= CtrlEnum.ToolTaskEnum.Dali2Scan;

                _taskStop = false;

                _ctrlData.Dali2Scan.TimeStampProgress = DateTime.Now;
                _ctrlData.Dali2Scan.State = CtrlDataEnum.Running;

                var msg = MsgFactory.GetStartTaskDali2Scan(gwSin, mode);
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (_ctrlData.Dali2Scan.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Disconected;
                    EndTaskDali2("Controller disconnected, discovery gateway Dali2 is aborted");
                    return;
                }

                if (_taskStop)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Aborted;
                    EndTaskDali2("Discovery gateway Dali2 procedure is aborted by user");
                    return;
                }

                // Only Endeed counts as success.
                if (_ctrlData.Dali2Scan.State != CtrlDataEnum.Endeed)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Error;
                    EndTaskDali2("Error on discovery gateway Dali2 procedure, procedure is aborted!");
                    return;
                }

                EndTaskDali2("Discovery gateway Dali2 procedure is terminted!", false);
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Idle;
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Ends the scan task and publishes Dali2EndTaskScanEvent with the error flag.
        /// </summary>
        private void EndTaskDali2(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.Dali2Scan);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "Dali2");
            }
            else
            {
                Logger.AddInfo(log, "Dali2");
            }

            var ev1 = new Dali2EndTaskScanEvent(err);
            EventSrv.Publish(ev1);
        }
        #endregion

        #region Integration with DISCOVER GW Dali2

        /// <summary>
        /// Scans for gateways with the same polling pattern, but with Dali2ScanGwsState values:
        /// Discovering while waiting, Discovered on success.
        /// </summary>
        public bool TaskDali2ScanGws()
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "DiscoveryGwDali2");
                return false;
            }

            Logger.AddInfo("Starting HSBUS discovery procedure!", "DiscoveryGwDali2");

            var task = new Task(() =>
            {
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Running;
                ToolTask |= CtrlEnum.ToolTaskEnum.Dali2ScanGws;

                _taskStop = false;

                _ctrlData.Dali2ScanGws.TimeStampProgress = DateTime.Now;
                _ctrlData.Dali2ScanGws.State = Dali2ScanGwsState.Discovering;

                var msg = MsgFactory.GetStartTaskDali2ScanGws();
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (_ctrlData.Dali2ScanGws.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Disconected;
                    EndTaskDiscoveryDali2("Controller disconnected, discovery is aborted");
                    return;
                }

                if (_taskStop)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Aborted;
                    EndTaskDiscoveryDali2("Procedure is aborted by user");
                    return;
                }

                // Any state other than Discovered is reported as an error.
                if (_ctrlData.Dali2ScanGws.State != Dali2ScanGwsState.Discovered)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Error;
                    EndTaskDiscoveryDali2("Error on activating project file, procedure is aborted!");
                    return;
                }

                EndTaskDiscoveryDali2("Discovery HSBUS is terminted!", false);
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Idle;
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Unlike the other Dali2 endings, no event is published here; the result is only logged.
        /// </summary>
        private void EndTaskDiscoveryDali2(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.Dali2ScanGws);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "DiscoveryGwDali2");
            }
            else
            {
                Logger.AddInfo(log, "DiscoveryGwDali2");
            }
        }

        #endregion



        #region Integration with DaliT8

        /// <summary>
        /// Refuses to start while a DaliT8 task is already running, when not connected, or with no
        /// commands. Otherwise a background task sends the commands one by one and waits for each
        /// to finish.
        /// </summary>
        public bool TaskDaliT8(IList<DaliT8.CommandData> cmds)
        {
            if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.DaliT8))
            {
                Logger.AddError(string.Format(Errors.lgrErrDali8Progress), "Dali");
                return false;
            }

            if (!IsConnected)
            {
                Logger.AddError(string.Format(Errors.lgrErrDali8Disconnect), "Dali");
                return false;
            }

            if (cmds == null || !cmds.Any())
            {
                Logger.AddError(string.Format(Errors.lgrErrDali8Commands), "Dali");
                return false;
            }

            var task = new Task(() =>
            {
                // The flag is set inside the task, so a second call made before the task runs can
                // still pass the check above.
                ToolTask |= CtrlEnum.ToolTaskEnum.DaliT8;

                _taskStop = false;

                // The list is consumed: SendNextCmd removes each command, so the caller's list is
                // emptied as the task runs.
                while (cmds.Any())
                {
                    // Cleared before each command so the wait below sees only this command's
                    // result.
                    _ctrlData.DaliT8.Clear();
                    _ctrlData.DaliT8.State = CtrlDataEnum.Running;
                    // A command that cannot be built ends the task with an error; the commands
                    // after it are not sent.
                    if (!SendNextCmd(cmds))
                    {
                        EndTaskDaliT8("DaliT8 task not completed!");
                        return;
                    }

                    while (!_taskStop && IsConnected)
                    {
                        // Polls every 100 ms, faster than the other tasks.
                        System.Threading.Thread.Sleep(100);
                        if (_ctrlData.DaliT8.IsNotRunning())
                        {
                            break;
                        }
                    }

                    if (!IsConnected)
                    {
                        EndTaskDaliT8("DaliT8 task not completed because controler is disconnected !");
                        return;
                    }

                    if (_taskStop)
                    {
                        EndTaskDaliT8("DaliT8 task not completed, aborted by user !");
                        return;
                    }

                    // Only Endeed lets the loop go on to the next command.
                    if (_ctrlData.DaliT8.State != CtrlDataEnum.Endeed)
                    {
                        EndTaskDaliT8("DaliT8 task completed with error !");
                        return;
                    }
                }


                EndTaskDaliT8("DaliT8 task completed", false);
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Sends the first command in the list and removes it. Returns false without removing
        /// anything for an empty list or a null first entry. Returns false and removes the command
        /// when it has no module, its module's provider is not an INet, or no command text can be
        /// built. CmdTodo is updated after each removal.
        /// </summary>
        private bool SendNextCmd(IList<DaliT8.CommandData> cmds)
        {
            if (cmds == null || !cmds.Any())
            {
                Logger.AddError(Errors.lgrErrDali8Valid, "Dali");
                return false;
            }

            // get first command
            var cmd = cmds.FirstOrDefault();
            if (cmd == null)
            {
                Logger.AddError(Errors.lgrErrDali8Exit, "Dali");
                return false;
            }

            // get sin from module
            if (cmd.Module == null)
            {
                Logger.AddError(Errors.lgrErrDali8Module, "Dali");
                cmds.Remove(cmd);
                _ctrlData.DaliT8.CmdTodo = cmds.Count;
                return false;
            }

            //get compatible master
            if (!(cmd.Module.Provider is INet net))
            {
                Logger.AddError(Errors.lgrErrDali8Submaster, "Dali");
                cmds.Remove(cmd);
                _ctrlData.DaliT8.CmdTodo = cmds.Count;
                return false;
            }

            // Returns null for a command it cannot express; that case is logged and skipped above.
            var cmdbody = DaliT8.DaliT8Helper.GetCmdString(cmd.Module.GetSinInt(), net.GetSinInt(), cmd);
            if (cmdbody == null)
            {
                Logger.AddError(Errors.lgrErrDali8Unknown, "Dali");
                cmds.Remove(cmd);
                _ctrlData.DaliT8.CmdTodo = cmds.Count;
                return false;
            }

            //send and delete
            var msg = LiveMessageFactory.Instance.GetDaliT8CommandMsg(cmdbody);
            Send(msg);

            // Removed only after sending, so CmdTodo counts the commands still waiting.
            cmds.Remove(cmd);
            _ctrlData.DaliT8.CmdTodo = cmds.Count;

            return true;
        }

        /// <summary>
        /// Clears the DaliT8 flag, refreshes the status bar and logs by severity; no event is
        /// published.
        /// </summary>
        private void EndTaskDaliT8(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.DaliT8);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "Dali");
            }
            else
            {
                Logger.AddInfo(log, "Dali");
            }
        }

        #endregion


        #region Integration with TASK

        protected TaskMessageFactory MsgFactory => TaskMessageFactory.Instance;

        /// <summary>
        /// Sends a cancel request with 0 when connected, and always sets the stop flag so the
        /// running loop ends at its next check even without a link.
        /// </summary>
        public void TaskAbort()
        {
            if (IsConnected)
            {
                var msg = TaskMessageFactory.GetCancel(0);
                Send(msg);
            }

            _taskStop = true;
        }
        #endregion

        #region Integration with DISCOVER HSBUS
        /// <summary>
        /// Cleared when an HsBus discovery starts and filled through AddToSubmasterList.
        /// </summary>
        public IList<DataSubmaster> SubmasterList { get; internal set; }

        /// <summary>
        /// Null entries are ignored; duplicates are kept.
        /// </summary>
        public void AddToSubmasterList(DataSubmaster sub)
        {
            if (sub != null)
            {
                SubmasterList.Add(sub);
            }
        }

        /// <summary>
        /// Returns false only when not connected. The submaster list is cleared on the calling
        /// thread before the background task starts, then the task sends the discovery request with
        /// the full and remove options and polls once a second.
        /// </summary>
        public bool TaskDiscoveryHsBus(bool full, bool remove)
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "DiscoveryHsBus");
                return false;
            }

            SubmasterList.Clear();
            Logger.AddInfo("Starting HSBUS discovery procedure!", "DiscoveryHsBus");

            var task = new Task(() =>
            {
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Running;
                ToolTask |= CtrlEnum.ToolTaskEnum.DiscoveryHsbus;

                _taskStop = false;

                _ctrlData.DiscoveryHsBus.TimeStampProgress = DateTime.Now;
                _ctrlData.DiscoveryHsBus.State = HsbusState.Discovering;

                var msg = MsgFactory.GetDiscoveryHsBus(full, remove);
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (_ctrlData.DiscoveryHsBus.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Disconected;
                    EndTaskDiscoveryHsBus("Controller disconnected, discovery is aborted");
                    return;
                }

                if (_taskStop)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Aborted;
                    EndTaskDiscoveryHsBus("Procedure is aborted by user");
                    return;
                }

                // Only Discovered counts as success.
                if (_ctrlData.DiscoveryHsBus.State != HsbusState.Discovered)
                {
                    ToolTaskState = CtrlEnum.ToolTaskStateEnum.Error;
                    EndTaskDiscoveryHsBus("Error on activating project file, procedure is aborted!");
                    return;
                }

                EndTaskDiscoveryHsBus("Discovery HSBUS is terminted!", false);
                ToolTaskState = CtrlEnum.ToolTaskStateEnum.Idle;
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Clears the HsBus flag, refreshes the status bar and logs by severity.
        /// </summary>
        private void EndTaskDiscoveryHsBus(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.DiscoveryHsbus);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "DiscoveryHsBus");
            }
            else
            {
                Logger.AddInfo(log, "DiscoveryHsBus");
            }
        }
        #endregion

        #region Integration with DOWNLOAD/UPLOAD

        /// <summary>
        /// Size of the local file being sent; the upload progress callbacks divide by it.
        /// </summary>
        private long SourceFileLength { get; set; }


        /// <summary>
        /// Writes to the console with a timestamp in the "u" sortable format, adding the level in
        /// parentheses when one is given.
        /// </summary>
        public static void PrintConsole(string msgToPrint, string level = "")
        {
            string dt = DateTime.Now.ToString("u");
            if (level != "")
                Console.WriteLine("[" + dt + "] " + "(" + level.ToString() + ") " + msgToPrint);

            else
                Console.WriteLine("[" + dt + "] " + msgToPrint);
        }



        /// <summary>
        /// Writes the current configuration to the controller. f is cast to DownloadFlagEnum and
        /// also passed unchanged to the activation request. When not skipped, the steps run in
        /// order: create key, send the file over SFTP, delete the key, prepare the file, then
        /// activate. Each failing step ends the task through EndTaskDownloadError before returning.
        /// </summary>
        public bool TaskDownload(int f, string ipAdd = null) 
        {
            var flags = (DownloadFlagEnum)f;
            // The global settings name is both the required file name and the remote file name.
            var fileName = WorkSpace.GetGlobalSettings().GlobalName;
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "Download");
                return false;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                Logger.AddError(Errors.lgrErrFileEmpty, "Download");
                return false;
            }

            Logger.AddInfo(Errors.lgrErrStartDownload, "Download");

            var task = new Task(() =>
            {
                ToolTask |= CtrlEnum.ToolTaskEnum.Download;
                _taskStop = false;

                #region Disable bus

                // Live is turned off first if the tool has it on or the controller reports a live
                // task.
                if (ToolTask.HasFlag(CtrlEnum.ToolTaskEnum.Live) || _ctrlData.Master.TaskFlags.HasFlag(CtrlEnum.CtrlTaskEnum.Live))
                {
                    var msg1 = MsgFactoryLive.GetLiveCommandMsg(false);
                    Send(msg1);

                    System.Threading.Thread.Sleep(100);
                    SetStatusTaskLive(false);
                }

                #endregion

                // With D05SkipDownloadFile set, only the activation runs, using whatever file the
                // controller already holds.
                if (!flags.HasFlag(DownloadFlagEnum.D05SkipDownloadFile))
                {
                    #region creating secure key

                    // Clears earlier SecureKey results so the waits below start from a known
                    // state.
                    _ctrlData.SecureKey.Reset();

                    if (!DownloadCreatingSecureKey())
                    {
                        DebugLogToFile(DOWNLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.SecureKey.State.ToString());
                        return;
                    }

                    #endregion

                    #region transfering file

                    if (!DownloadTransferingFile(fileName, ipAdd))
                    {
                        return;
                    }

                    #endregion

                    #region Deleting secure key

                    // A failed key deletion is written to the debug log, and the sequence goes on
                    // to the prepare step.
                    if (!DownloadDeletingKey())
                    {
                        DebugLogToFile(DOWNLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.SecureKey.State.ToString());
                    }

                    #endregion

                    #region preparing file


                    if (!DownloadPreparingFile(fileName))
                    {
                        var ctrlDataState = _ctrlData.SecureKey.State.ToString();
                        var ctrlErrorCode = _ctrlData.SecureKey.ErrorCode;
                        var ctrlErrorMessage = _ctrlData.SecureKey.ErrorMessage;
                        var ctrlDataStateAndError = $"{ctrlDataState} ({ctrlErrorCode} {ctrlErrorMessage})";
                        DebugLogToFile(DOWNLOAD_LOGERROR_HEADER, _LogElapsedTime, ctrlDataStateAndError);
                        return;
                    }
                    #endregion
                }

                #region activating file

                if (!DownloadActivate(f, fileName))
                {
                    DebugLogToFile(DOWNLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.Download.State.ToString());
                    PrintConsole("Write Configuration - Error: " + _ctrlData.Download.State.ToString());
                    return;
                }
                #endregion

                EndTaskDownload("Task Download completed", false);
            });

            task.Start();
            // Waits at most one second and returns true whether or not the task has finished; the
            // outcome is reported through FileMonitorEvent and the log.
            task.Wait(new TimeSpan(0,0,1));
            return true;
        }

        /// <summary>
        /// Asks the controller to prepare the written file, then polls every 200 ms until SecureKey
        /// leaves FilePreparing or the limit passed to IsNotRunningFilePreparing is reached.
        /// Success requires FilePrepared.
        /// </summary>
        private bool DownloadPreparingFile(string fileName)
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, 0, "", StatusEnum.Open));

            Logger.AddInfo("Peparing project file", "Download");

            // file
            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.FilePreparing;
            // The start stamp is set before sending so the timeout check measures from this
            // request.
            _ctrlData.SecureKey.TimeStampStartFilePrepare = DateTime.Now;
            var msg = CmtFactory.PrepareConfigurationFile(fileName, CmtBody.FileActionEnum.Write);
            Send(msg);

            var j = 0;
            const int footerMax = DOWNLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.SecureKey.IsNotRunningFilePreparing(footerMax))
                {
                    break;
                }

                j++;
                // Publishes the loop count as progress against the limit, one step per 200 ms
                // poll.
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, footerMax, j));

                Logger.AddInfo("Wating for preparing project file ", "Download");
            }
            var saveDt2 = System.DateTime.Now;
            // Milliseconds divided by 1000 give seconds with a fraction. Example: 2350 ms gives
            // 2.35.
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, -1, "", StatusEnum.Error, -1));
                EndTaskDownloadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, -1, "", StatusEnum.Error, -1));
                EndTaskDownloadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.FilePrepared)
            {
                // The controller's error message is added to the log line.
                var log = _ctrlData.SecureKey.ErrorMessage;
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, -1, "", StatusEnum.Error, -1));
                EndTaskDownloadError("Error on preparing project file, procedure is aborted! " + log);
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S64_FilePreparing, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Project file has been prepared", "Download");
            return true;
        }


        /// <summary>
        /// Asks the controller to remove the key saved for the transfer, then polls every 200 ms
        /// until SecureKey leaves KeyDelating. Success requires KeyDelated.
        /// </summary>
        private bool DownloadDeletingKey()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, 0, "", StatusEnum.Open));
            Logger.AddInfo("Deleting secure key", "Download");

            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.KeyDelating;
            _ctrlData.SecureKey.TimeStampStartKeyDelete = DateTime.Now;
            var msg = Live.GetConfigurationDownloadManageSftpKey_DeleteKeyMsg();
            Send(msg);

            var j = 0;
            const int footerMax = DOWNLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.SecureKey.IsNotRunningKeyDelating(footerMax))
                {

                    break;

                }

                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, footerMax, j));

                Logger.AddInfo("Wating for deleting key ", "Download");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;
            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.KeyDelated)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Error on deleting controller key, procedure is aborted!");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S63_KeyDelating, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Secure key has been deleted", "Download");
            return true;
        }

        /// <summary>
        /// The explicit ipAdd overrides the address the controller is connected at (the project's
        /// profile in multi-project mode). The one-time private key is cleared after the transfer,
        /// whether it succeeded or not.
        /// </summary>
        private bool DownloadTransferingFile(string fileName, string ipAdd = null)
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S62_FileTransferring, 0, "", StatusEnum.Open));
            Logger.AddInfo("Transferring project file", "Download");

            // The local project file path comes from the global settings.
            var solutionFileName = WorkSpace.GetGlobalSettings().PathUser;

            var remoteFilePath = string.Format(SftpDonwloadPath, fileName);
            // An explicit address wins over the current controller address.
            var remoteHostIpAddress = ipAdd ?? ControllerIpAddress;

            const string remoteUser = @"configurationuser";
            const int remotePort = 52326;
            // Set before the transfer so the progress callback can turn byte counts into
            // percentages.
            SourceFileLength = new FileInfo(solutionFileName).Length;

            // Blocks until the transfer ends; progress arrives through
            // SftpFileUploadProgressCallback.
            var ok =
                UwpSftpClientHelper.SendFileToRemoteDevice(solutionFileName,
                    remoteFilePath,
                    remoteHostIpAddress,
                    remotePort,
                    remoteUser,
                    _privateSftpKey,
                    out var message,
                    SftpFileUploadProgressCallback);
            
            Logger.AddInfo($"Transferring file result=" + message, "Download");

            // The private key is cleared right after the transfer, before the result is checked.
            _privateSftpKey = string.Empty;

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!ok)
            {
                DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, "TransferError: " + message);
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S62_FileTransferring, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Error on tranferring project file to controller, procedure is aborted: " + message);
                PrintConsole("Write Configuration - Error on tranferring project file to controller, procedure is aborted: " + message);
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S62_FileTransferring, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Project file has been transferred", "Download");
            PrintConsole("Write Configuration - Project file has been transferred");
            return true;
        }

        /// <summary>
        /// Generates an Ed25519 key pair on the PC, keeps the private key for the transfer and
        /// sends the public key to the controller. It then polls once a second until SecureKey
        /// leaves KeyCreating. Success requires KeyCreated.
        /// </summary>
        private bool DownloadCreatingSecureKey()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, -1, "", StatusEnum.Open));
            // Progress starts on a scale of 6; key generation counts as step 1.
            EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, 6, 0));

            Logger.AddInfo("Creating secure key", "Download");
            System.Threading.Thread.Sleep(100);
            var data = KeyGenerator.GenerateEd25519Key();

            EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, 6, 1));

            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.KeyCreating;
            _ctrlData.SecureKey.TimeStampStartKeyCreate = DateTime.Now;
            // Stored before sending so the transfer step can use it once the controller accepts
            // the public key.
            _privateSftpKey = data.PrivateKey;
            // The public key text is sent as UTF-8 bytes.
            var pubKeyBytes = Encoding.UTF8.GetBytes(data.PublicKey);
            var msg = Live.GetConfigurationDownloadManageSftpKey_SaveKeyMsg(pubKeyBytes);
            Send(msg);

            // Starts at 1 because key generation was already step 1; the scale below is the limit
            // plus one to match.
            var j = 1;
            const int footerMax = DOWNLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(1000);
                if (_ctrlData.SecureKey.IsNotRunningKeyCreating(footerMax))
                {
                    break;
                }
                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, footerMax+1, j));

                Logger.AddInfo("Wating for controller accepting key ", "Download");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;
            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.KeyCreated)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Error on preparing secure key, procedure is aborted!");
                return false;
            }
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S61_KeyCreating, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Secure key has been created", "Download");
            return true;
        }


        /// <summary>
        /// Same factory as MsgFactoryLive, under the concrete type, for the key and parameter
        /// messages.
        /// </summary>
        private LiveMessageFactory Live => LiveMessageFactory.Instance;

        /// <summary>
        /// Asks the controller to activate the file in CtrlDirectory with the given flags, then
        /// polls every 200 ms until the Download block leaves Activating. Success requires
        /// Activated. No limit is passed, so the Download block alone decides when waiting ends.
        /// </summary>
        private bool DownloadActivate(int f, string fileName)
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S65_Opening, 0, "", StatusEnum.Open));

            // Reset clears the progress of an earlier activation before the new request goes out.
            _ctrlData.Download.Reset();
            _ctrlData.Download.State = DownloadEnum.Activating;
            var msg = MsgFactory.GetConfigurationActivation(CtrlDirectory, fileName, f);
            Send(msg);

            while (!_taskStop && IsConnected)
            {

                System.Threading.Thread.Sleep(200);
                if (_ctrlData.Download.IsNotRunningActivating())
                {
                    break;
                }
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S65_Opening, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S65_Opening, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.Download.State != DownloadEnum.Activated)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S65_Opening, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskDownloadError("Error on activating project file, procedure is aborted!");
                return false;

            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S65_Opening, -1, "", StatusEnum.Ok, elapsedTime));
            return true;
        }

        /// <summary>
        /// Error ending; same as EndTaskDownload with the error flag set.
        /// </summary>
        private void EndTaskDownloadError(string log)
        {
            EndTaskDownload(log);
        }

        /// <summary>
        /// Clears the Download flag, refreshes the status bar, and publishes the end step with Ok
        /// or Error before logging.
        /// </summary>
        private void EndTaskDownload(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.Download);
            UpdateState(_state, true);

            if (err)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S79_EndDownload, -1, "", StatusEnum.Error, -1));
                Logger.AddError(log, "Download");
            }
            else
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S79_EndDownload, -1, "", StatusEnum.Ok, -1));
                Logger.AddInfo(log, "Download");
            }
        }

        /// <summary>
        /// Turns transferred bytes into a whole percentage. Example: 512 of 2048 bytes gives 25.
        /// Nothing is published while the file length is 0.
        /// </summary>
        private void SftpFileUploadProgressCallback(ulong uploadedBytes)
        {
            if (SourceFileLength > 0)
            {
                var perc100 = 100;
                var perc = (int)((double)uploadedBytes / SourceFileLength * perc100);
                var s = $"Transferring file" + $" [{perc}%]";

                Logger.AddInfo(s, "Download");
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S62_FileTransferring,perc100,perc));
            }
        }
        #endregion

        #region Integration with FWUPDATE


        /// <summary>
        /// Returns false when not connected or with no file name; otherwise starts a background
        /// task and returns true at once. The task runs prepare, transfer and upgrade in that
        /// order, and each failing step ends the task with an error.
        /// </summary>
        public bool TaskFwUpgrade(string fileName)
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "Firmware");
                return false;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                Logger.AddError(Errors.lgrErrHostEmpty, "Firmware");
                return false;
            }

            var task = new Task(() =>
                {
                    ToolTask |= CtrlEnum.ToolTaskEnum.FwUpgrade;
                    _taskStop = false;

                    #region preparing env

                    if (!FirmwarePrepareSpace())
                    {
                        var ctrlDataState = _ctrlData.FwUpgrade.State.ToString();
                        var ctrlErrorCode = _ctrlData.FwUpgrade.ErrCode;
                        var ctrlErrorMessage = _ctrlData.FwUpgrade.ErrorMessage;
                        var ctrlDataStateAndError = $"{ctrlDataState} ({ctrlErrorCode} {ctrlErrorMessage})";
                        DebugLogToFile(FW_LOGERROR_HEADER, _LogElapsedTime, ctrlDataStateAndError);
                        return;
                    }

                    #endregion

                    #region transfering file

                    if (!FirmwareTransfer(fileName))
                    {
                        return;
                    }

                    #endregion

                    #region upgrading firmware

                    // The upgrade needs the image name stored by FirmwareTransfer, so the transfer
                    // must come first.
                    if (!FirmwareUpgrade())
                    {
                        var ctrlDataState = _ctrlData.FwUpgrade.State + ": " + _ctrlData.FwUpgrade.FwUpgradeErrorCode;
                        DebugLogToFile(FW_LOGERROR_HEADER, _LogElapsedTime, ctrlDataState);
                        return;
                    }

                    #endregion

                    EndTaskFwUpgrade("Task Firmware upgrade completed", false);
                }
            );

            task.Start();

            return true;
        }

        /// <summary>
        /// Sends the start request for the transferred image and polls once a second until
        /// FwUpgrade leaves Upgrading. Success requires Upgraded; the error code is added to the
        /// failure log.
        /// </summary>
        private bool FirmwareUpgrade()
        {
            var saveDtFrom = System.DateTime.Now;

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, 0, "", StatusEnum.Open));

            Logger.AddInfo("Sending start upgrade command to controller", "Firmware");

            _ctrlData.FwUpgrade.State = FwUpgradeEnum.Upgrading;
            _ctrlData.FwUpgrade.TimeStampStartUpgrade = DateTime.Now;
            var msg = CmtFactory.StartFirmwareUpgrade(_firmwareImageName);
            Send(msg);

            var j = 0;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(1000);
                if (_ctrlData.FwUpgrade.IsNotRunningUpgrading())
                {
                    break;
                }
                j++;

                Logger.AddInfo("Wating controller for upgrading ", "Firmware");
                // j counts waiting seconds and is published as both value and text.
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, j, j.ToString(), StatusEnum.Open));
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;


            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Controller disconnected, procedure is aborted");
                return false;
            }

            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Procedure is aborted by user");
                return false;
            }

            if (_ctrlData.FwUpgrade.State != FwUpgradeEnum.Upgraded)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Error on upgrading firmware, procedure is aborted " + _ctrlData.FwUpgrade.FwUpgradeErrorCode + "!");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S103_StartFirmwareUpgrade, -1, "", StatusEnum.Ok, elapsedTime));

            Logger.AddInfo("Upgrade is terminated, controller is rebooting  ", "Firmware");
            return true;
        }

        /// <summary>
        /// Image name stored by FirmwareTransfer and sent by FirmwareUpgrade.
        /// </summary>
        private string _firmwareImageName;
        /// <summary>
        /// Remote path template for the firmware image; {0} is the local file's name.
        /// </summary>
        private const string FileFormat = @"incoming/{0}";

        /// <summary>
        /// Sends the image over SFTP to the incoming path with the firmware user and a private key
        /// read from the file at FwUpgradeHelper.GetKeyPath. Returns false, after ending the task
        /// with an error, when the transfer fails.
        /// </summary>
        private bool FirmwareTransfer(string fileName)
        {
            var saveDtFrom = System.DateTime.Now;

            Logger.AddInfo("Tranferring file image to controller", "Firmware");

            _ctrlData.FwUpgrade.State = FwUpgradeEnum.FileTransfer;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S102_FirmwareDownload, 0, "", StatusEnum.Open));

            var fileInfo = new FileInfo(fileName);

            var remoteFilePath = String.Format(FileFormat, fileInfo.Name);
            var localFilePath = fileInfo.FullName;
            var remoteFile = remoteFilePath;
            var remoteHostIpAddress = ControllerIpAddress;
            var remoteUser = @"fwupdate";
            // The key file is read at every run.
            var remoteSshPrivateKey = File.ReadAllText(FwUpgradeHelper.GetKeyPath());
            const int remotePort = 52326;

            _firmwareImageName = fileInfo.Name;
            SourceFileLength = new FileInfo(localFilePath).Length;
            // Reset so the first progress value of this transfer is always published.
            _lastPerc = -1;
            var sftpOk = UwpSftpClientHelper.SendFileToRemoteDevice(localFilePath,
                remoteFile,
                remoteHostIpAddress,
                remotePort,
                remoteUser,
                remoteSshPrivateKey,
                out var message,
                SftpFwUpgradeProgressCallback);

            Logger.AddInfo($"Transferring file result=" + message, "Firmware");

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!sftpOk)
            {
                DebugLogToFile(FW_LOGERROR_HEADER, _LogElapsedTime, "FirmwareTransferError");
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S102_FirmwareDownload, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Error on tranferring file image to controller, procedure is aborted");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S102_FirmwareDownload, -1, "", StatusEnum.Ok, elapsedTime));

            return true;
        }

        /// <summary>
        /// Asks the controller to prepare for an upgrade and polls every 200 ms until FwUpgrade
        /// leaves Preparing. Success requires Prepared; the failure log carries the controller's
        /// message and code.
        /// </summary>
        private bool FirmwarePrepareSpace()
        {
            var saveDtFrom = System.DateTime.Now;

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S101_FirmwarePrepare, 0, "", StatusEnum.Open));

            Logger.AddInfo("Preparing controller", "Firmware");

            _ctrlData.FwUpgrade.State = FwUpgradeEnum.Preparing;
            _ctrlData.FwUpgrade.TimeStampStartPrepare = DateTime.Now;
            var msg = CmtFactory.PrepareFirmwareUpgrade();
            Send(msg);

            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.FwUpgrade.IsNotRunningPreparing())
                {
                    break;
                }

                Logger.AddInfo("Wating for controller preparing ", "Firmware");
            }


            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S101_FirmwarePrepare, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Controller disconnected, procedure is aborted");
                return false;
            }

            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S101_FirmwarePrepare, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade("Procedure is aborted by user");
                return false;
            }

            if (_ctrlData.FwUpgrade.State != FwUpgradeEnum.Prepared)
            {
                var errCode = _ctrlData.FwUpgrade.ErrCode;
                var errorMessage = _ctrlData.FwUpgrade.ErrorMessage;
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S101_FirmwarePrepare, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskFwUpgrade($"Error on preparing controller, procedure is aborted: {errorMessage} ({errCode})");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S101_FirmwarePrepare, -1, "", StatusEnum.Ok, elapsedTime));
            return true;
        }

        /// <summary>
        /// Clears the FwUpgrade flag and refreshes the status bar. On error it publishes the reboot
        /// step as failed. On success it blocks the task for 30 seconds, publishing one reboot
        /// progress event per second, then reports the reboot step as Ok with the waited seconds.
        /// </summary>
        private void EndTaskFwUpgrade(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.FwUpgrade);
            UpdateState(_state, true);

            if (err)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S104_FirmwareReboot, -1, "", StatusEnum.Error, -1));
                Logger.AddError(log, "Firmware");
            }
            else
            {

                
                var j = 0;
                while (j < 30)
                {
                    System.Threading.Thread.Sleep(1000);
                    j++;
                    Logger.AddInfo("Waiting controller for rebooting ", "Firmware");
                    EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S104_FirmwareReboot, j, j.ToString(),StatusEnum.Open));
                    }

                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S104_FirmwareReboot, -1, "", StatusEnum.Ok, j));
                Logger.AddInfo(log, "Firmware");
            }
        }

        /// <summary>
        /// Last percentage published; lets the firmware callback skip repeated values.
        /// </summary>
        private int _lastPerc = -1;
        /// <summary>
        /// Same percentage as the configuration callback, but publishes only when the whole percent
        /// changes. Example: 10.2% then 10.9% both give 10, so only the first is published.
        /// </summary>
        private void SftpFwUpgradeProgressCallback(ulong uploadedBytes)
        {
            if (SourceFileLength > 0)
            {
                var perc100 = 100;
                var perc = (int)((double)uploadedBytes / SourceFileLength * perc100);

                if (_lastPerc == perc)
                    return;

                _lastPerc = perc;

                var s = $"Transferring file" + $" [{perc}%]";

                Logger.AddInfo(s, "Firmware");
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S102_FirmwareDownload,perc100,perc));
            }
        }
        #endregion

        #region Integration with CMT task

        /// <summary>
        /// Factory for the configuration, firmware and protection requests.
        /// </summary>
        protected CmtClientMessageFactory CmtFactory => CmtClientMessageFactory.Instance;

        /// <summary>
        /// Returns false only when not connected. The task clears the TestMail block, sends the
        /// test with the given settings and polls every 100 ms; only Endeed counts as success.
        /// </summary>
        public bool TaskTestMail(string server, int port, int tout, string user, string psw,
            bool eCert, string name, string sender, string subj, string rec)
        {
            if (!IsConnected)
            {
                Logger.AddError(string.Format(Errors.lgrErrTestMail), "TestMail");
                return false;
            }

            var task = new Task(() =>
            {
                ToolTask |= CtrlEnum.ToolTaskEnum.TestMail;
                _taskStop = false;

                _ctrlData.TestMail.Clear();
                _ctrlData.TestMail.State = CtrlDataEnum.Running;
                var msg = MsgFactory.GetTestMail(server, port, tout, user, psw, eCert, name, sender, subj, rec);
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(100);
                    if (_ctrlData.TestMail.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    EndTaskTestMail("TestMail not completed because controler is disconnected !");
                    return;
                }

                if (_taskStop)
                {
                    EndTaskTestMail("TestMail not completed, aborted by user !");
                    return;
                }

                if (_ctrlData.TestMail.State != CtrlDataEnum.Endeed)
                {
                    EndTaskTestMail("TestMail completed with error !");
                    return;
                }

                EndTaskTestMail("TestMail completed", false);
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Clears the TestMail flag, refreshes the status bar and logs by severity.
        /// </summary>
        private void EndTaskTestMail(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.TestMail);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "TestMail");
            }
            else
            {
                Logger.AddInfo(log, "TestMail");
            }
        }

        /// <summary>
        /// Same pattern as the mail test for a modem test with the given APN, credentials and 4G
        /// option.
        /// </summary>
        public bool TaskTestModem(string apn, string user, string psw, bool e4G)
        {
            if (!IsConnected)
            {
                Logger.AddError(string.Format(Errors.lgrErrTestModem), "TestModem");
                return false;
            }

            var task = new Task(() =>
            {
                ToolTask |= CtrlEnum.ToolTaskEnum.TestModem;
                _taskStop = false;

                _ctrlData.TestModem.Clear();
                _ctrlData.TestModem.State = CtrlDataEnum.Running;
                var msg = MsgFactory.GetTestModem(apn, user, psw, e4G);
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(100);
                    if (_ctrlData.TestModem.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    EndTaskTestModem("TestModem not completed because controler is disconnected !");
                    return;
                }

                if (_taskStop)
                {
                    EndTaskTestModem("TestModem not completed, aborted by user !");
                    return;
                }

                if (_ctrlData.TestModem.State > CtrlData.CtrlDataEnum.Endeed)
                {
                    EndTaskTestModem("TestModem completed with error !");
                    return;
                }

                EndTaskTestModem("TestModem completed", false);
            });

            task.Start();
            return true;
        }

        /// <summary>
        /// Clears the TestModem flag, refreshes the status bar and logs by severity.
        /// </summary>
        private void EndTaskTestModem(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.TestModem);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "TestModem");
            }
            else
            {
                Logger.AddInfo(log, "TestModem");
            }
        }

        /// <summary>
        /// Same pattern for an SMS test to the given phone number; only Endeed counts as success.
        /// </summary>
        public bool TaskTestSms(string phone)
        {
            if (!IsConnected)
            {
                Logger.AddError(string.Format(Errors.lgrErrTestSms), "TestSms");
                return false;
            }

            var task = new Task(() =>
            {
                ToolTask |= CtrlEnum.ToolTaskEnum.TestSms;
                _taskStop = false;

                _ctrlData.TestSms.Clear();
                _ctrlData.TestSms.State = CtrlDataEnum.Running;
                var msg = MsgFactory.GetTestSms(phone);
                Send(msg);

                while (!_taskStop && IsConnected)
                {
                    System.Threading.Thread.Sleep(100);
                    if (_ctrlData.TestSms.IsNotRunning())
                    {
                        break;
                    }
                }

                if (!IsConnected)
                {
                    EndTaskTestSms("TestSms not completed because controler is disconnected !");
                    return;
                }

                if (_taskStop)
                {
                    EndTaskTestSms("TestSms not completed, aborted by user !");
                    return;
                }

                if (_ctrlData.TestSms.State != CtrlData.CtrlDataEnum.Endeed)
                {
                    EndTaskTestSms("TestSms completed with error !");
                    return;
                }

                EndTaskTestSms("TestSms completed", false);
            });
            
            task.Start();
            return true;
        }

        /// <summary>
        /// Clears the TestSms flag, refreshes the status bar and logs by severity.
        /// </summary>
        private void EndTaskTestSms(string log, bool err = true)
        {
           ToolTask &= ~(CtrlEnum.ToolTaskEnum.TestSms);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "TestSms");
            }
            else
            {
                Logger.AddInfo(log, "TestSms");
            }
        }
        #endregion

        #region Integration with UPLOAD

        /// <summary>
        /// Size of the remote project file found by TransferingFileUpload; the download progress
        /// callback divides by it.
        /// </summary>
        private long RemoteProjectFileSize { get; set; }

        /// <summary>
        /// Read sequence: prepare, create key, fetch over SFTP, delete key, erase the controller
        /// temp file, load the project, then gather changed parameters. Any failing step ends the
        /// run. Waits up to 1 minute for the task; true when every step has passed by then.
        /// </summary>
        public bool TaskUpload(FileInfo localFile)
        {
            if (!IsConnected)
            {
                Logger.AddError(Errors.lgrErrCtrlNotConnect, "Upload");
                return false;
            }

            if (string.IsNullOrEmpty(localFile.FullName))
            {
                Logger.AddError(Errors.lgrErrFileEmpty, "Upload");
                return false;
            }

            // Uses the same start message as the write sequence.
            Logger.AddInfo(Errors.lgrErrStartDownload, "Upload");

            // Set only by the last line of the task, so a failing step leaves it false.
            var uploaded = false;
            var task = new Task(() =>
                {
                    ToolTask |= CtrlEnum.ToolTaskEnum.Upload;
                    _taskStop = false;

                    #region preparing file


                    if (!PreparingFile())
                    {
                        var ctrlDataState = _ctrlData.SecureKey.State.ToString();
                        var ctrlErrorCode = _ctrlData.SecureKey.ErrorCode;
                        var ctrlErrorMessage = _ctrlData.SecureKey.ErrorMessage;
                        var ctrlDataStateAndError = $"{ctrlDataState} ({ctrlErrorCode} {ctrlErrorMessage})";
                        DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, ctrlDataStateAndError);
                        return;
                    }

                    #endregion

                    #region creating secure key

                    if (!CreatingSecureKey())
                    {
                        DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.SecureKey.State.ToString());
                        return;
                    }

                    #endregion

                    #region transfering file

                    if (!TransferingFile(localFile))
                    {
                        return;
                    }

                    #endregion

                    #region Deleting secure key

                    if (!DeletingKey())
                    {
                        DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.SecureKey.State.ToString());
                        return;
                    }

                    #endregion

                    #region Deleting temporary file in chroot environment

                    // Failure here is logged with SecureKey's state and error, because the erase
                    // uses the same prepare command.
                    if (!DeleteTemporaryFileInChroot())
                    {
                        var ctrlDataState = _ctrlData.SecureKey.State.ToString();
                        var ctrlErrorCode = _ctrlData.SecureKey.ErrorCode;
                        var ctrlErrorMessage = _ctrlData.SecureKey.ErrorMessage;
                        var ctrlDataStateAndError = $"{ctrlDataState} ({ctrlErrorCode} {ctrlErrorMessage})";
                        DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, ctrlDataStateAndError);
                        return;
                    }

                    #endregion

                    #region Open file

                    if (!OpenFile(localFile))
                    {
                        return;
                    }

                    #endregion

                    #region gathering changed data

                    if (!GatheringChangedData())
                    {
                        DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, _ctrlData.Live.State.ToString());
                        return;
                    }

                    #endregion

                    EndTaskUpload("Uploading task completed", false);
                    uploaded = true;
                }
            );

            task.Start();
            // If the task is still running after a minute, the wait ends, false is returned, and
            // the task carries on in the background.
            task.Wait(new TimeSpan(0, 1, 0));
            return uploaded;
        }


        /// <summary>
        /// Loads the project file while keeping the current controller profile's address and MAC,
        /// which are saved before the load and written back after it. Always returns true.
        /// </summary>
        private bool OpenFile(FileInfo localFile)
        {
            var address = WorkSpace.GetCntrlSettings().Profile.Address;
            var mac = WorkSpace.GetCntrlSettings().Profile.Mac;

            WorkSpace.LoadProjectFile(localFile);

            WorkSpace.GetCntrlSettings().Profile.Address = address;
            WorkSpace.GetCntrlSettings().Profile.Mac = mac;

            return true;
        }

        /// <summary>
        /// Asks the controller for every changed parameter and polls every 200 ms until the Live
        /// block leaves Running or the limit passes. Success requires Endeed.
        /// </summary>
        private bool GatheringChangedData()
        {
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S37_GatheringChangedData, 0, "", StatusEnum.Open));

            var saveDtFrom = System.DateTime.Now;
            // Reset and a fresh stamp before sending, so the timeout check measures from this
            // request.
            _ctrlData.Live.Reset();
            _ctrlData.Live.State = CtrlData.CtrlDataEnum.Running;
            _ctrlData.Live.TimeStampAllChanged = DateTime.Now;
            var msg = Live.GetCommandGetAllChangedParameters();
            Send(msg);

            const int footerMax = UPLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.Live.IsNotRunningAllChanged(footerMax))
                {
                    break;
                }
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S37_GatheringChangedData, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S37_GatheringChangedData, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.Live.State != CtrlData.CtrlDataEnum.Endeed)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S37_GatheringChangedData, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Error on gathering changed data, procedure is aborted!");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S37_GatheringChangedData, -1, "", StatusEnum.Ok, elapsedTime));
            return true;
        }


        private bool DeleteTemporaryFileInChroot()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, 0, "", StatusEnum.Open));

            Logger.AddInfo("deleting controller temporary file", "Upload");

            // Same prepare command as the read step but with Erase. Success is still reported as
            // FilePrepared.
            // The waiting state is set before sending, so a quick reply is not lost.
            var msg = CmtFactory.PrepareConfigurationFile(FileType, CmtBody.FileActionEnum.Erase);
            // Reset also clears the result of the earlier read prepare, so an old FilePrepared
            // cannot end this wait early.
            _ctrlData.SecureKey.Reset();
            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.FilePreparing;
            _ctrlData.SecureKey.TimeStampStartFilePrepare = DateTime.Now;
            Send(msg);

            var j = 0;
            const int footerMax = UPLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.SecureKey.IsNotRunningFilePreparing(footerMax))
                {
                    break;
                }
                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, footerMax, j));

                Logger.AddInfo("Waiting file cancellation", "Upload");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.FilePrepared)
            {
                var log = _ctrlData.SecureKey.ErrorMessage;
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Error on deleting temporary file, procedure is aborted! " + log);
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S35_DeletingTemporary, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Temporary file has been deleted", "Upload");
            return true;
        }

        /// <summary>
        /// Upload copy of the key deletion: polls every 200 ms until SecureKey leaves KeyDelating;
        /// success requires KeyDelated.
        /// </summary>
        private bool DeletingKey()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, 0, "", StatusEnum.Open));

            Logger.AddInfo("Deleting secure key", "Upload");

            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.KeyDelating;
            _ctrlData.SecureKey.TimeStampStartKeyDelete = DateTime.Now;
            var msg = Live.GetConfigurationDownloadManageSftpKey_DeleteKeyMsg();
            Send(msg);

            var j = 0;
            const int footerMax = UPLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.SecureKey.IsNotRunningKeyDelating(footerMax))
                {
                    break;
                }

                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, footerMax, j));

                Logger.AddInfo("Wating for deleting key ", "Upload");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.KeyDelated)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Error on deleting controller key, procedure is aborted!");
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S34_DeletingKey, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Secure key has been deleted", "Upload");
            return true;
        }

        /// <summary>
        /// Runs the SFTP read, clears the private key whatever the result, and reports the step as
        /// Ok or Error with the elapsed seconds.
        /// </summary>
        private bool TransferingFile(FileInfo localFile)
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S33_FileTransferring, 0, "", StatusEnum.Open));

            Logger.AddInfo("Reading project file", "Upload");

            var ok = TransferingFileUpload(localFile, out var message);

            _privateSftpKey = string.Empty;

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!ok)
            {
                DebugLogToFile(UPLOAD_LOGERROR_HEADER, _LogElapsedTime, "TransferError: " + message);
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S33_FileTransferring, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Error on tranferring project file from controller, procedure is aborted: " + message);
                return false;
            }

            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S33_FileTransferring, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Project file has been read from controller", "Upload");
            return true;
        }

        /// <summary>
        /// Upload copy of the key creation: a new Ed25519 pair, private key kept for the read,
        /// public key sent as UTF-8 bytes, and a wait of up to the upload limit for KeyCreated.
        /// </summary>
        private bool CreatingSecureKey()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, -1, "", StatusEnum.Open));
            EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, 6, 0));

            Logger.AddInfo("Creating secure key", "Upload");
            System.Threading.Thread.Sleep(100);
            var data = KeyGenerator.GenerateEd25519Key();

            EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, 6, 1));

            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.KeyCreating;
            _ctrlData.SecureKey.TimeStampStartKeyCreate = DateTime.Now;
            _privateSftpKey = data.PrivateKey;
            var pubKeyBytes = Encoding.UTF8.GetBytes(data.PublicKey);
            var msg = Live.GetConfigurationDownloadManageSftpKey_SaveKeyMsg(pubKeyBytes);
            Send(msg);

            // Starts at 1 because key generation was already step 1 on the progress scale.
            var j = 1;
            const int footerMax = UPLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(1000);
                if (_ctrlData.SecureKey.IsNotRunningKeyCreating(footerMax))
                {
                    break;
                }

                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, footerMax+1, j));

                Logger.AddInfo("Wating for controller accepting key ", "Upload");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Procedure is aborted by user");
                UpdateState(_state, true);
                return false;
            }

            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.KeyCreated)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, -1, "", StatusEnum.Error, elapsedTime));
                EndTaskUploadError("Error on preparing secure key, procedure is aborted!");
                return false;
            }


            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S32_CreatingKey, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("Secure key has been created", "Upload");
            return true;
        }

        /// <summary>
        /// Asks the controller to prepare the project file for reading, using the FileType mask,
        /// and polls every 200 ms for FilePrepared.
        /// </summary>
        private bool PreparingFile()
        {
            var saveDtFrom = System.DateTime.Now;
            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S31_Preparing, 0, "", StatusEnum.Open));

            Logger.AddInfo("Peparing file for upload", "Upload");

            // file
            // The waiting state is set before sending, so a quick reply is not lost.
            var msg = CmtFactory.PrepareConfigurationFile(FileType, CmtBody.FileActionEnum.Read);
            _ctrlData.SecureKey.State = CtrlData.SecureKeyEnum.FilePreparing;
            _ctrlData.SecureKey.TimeStampStartFilePrepare = DateTime.Now;
            Send(msg);

            var j = 0;
            const int footerMax = UPLOAD_COMMAND_TIMEOUT_SECONDS;
            while (!_taskStop && IsConnected)
            {
                System.Threading.Thread.Sleep(200);
                if (_ctrlData.SecureKey.IsNotRunningFilePreparing(footerMax))
                {
                    break;
                }
                j++;
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S31_Preparing, footerMax, j));
                Logger.AddInfo("Wating for preparing file for upload", "Upload");
            }

            var saveDt2 = System.DateTime.Now;
            var elapsedTime = (saveDt2 - saveDtFrom).TotalMilliseconds / 1000;
            _LogElapsedTime = elapsedTime;

            if (!IsConnected)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S31_Preparing, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Controller disconnected, procedure is aborted");
                return false;
            }
            if (_taskStop)
            {
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S31_Preparing, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Procedure is aborted by user");
                return false;
            }
            if (_ctrlData.SecureKey.State != CtrlData.SecureKeyEnum.FilePrepared)
            {
                var log = _ctrlData.SecureKey.ErrorMessage;
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S31_Preparing, -1, "", StatusEnum.Error, -1));
                EndTaskUploadError("Error on preparing file for upload, procedure is aborted! " + log);
                return false;
            }


            EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S31_Preparing, -1, "", StatusEnum.Ok, elapsedTime));
            Logger.AddInfo("File to upload has been prepared", "Upload");
            return true;
        }

        /// <summary>
        /// Lists the remote configuration directory with the one-time key and takes the first
        /// entry. Any listing error fails at once. The entry must end in .uwp; otherwise
        /// errorMessage is set to "remote file not found". The matching file is then fetched to the
        /// local path.
        /// </summary>
        private bool TransferingFileUpload(FileInfo localFile, out string errorMessage)
        {
            errorMessage = string.Empty;

            // Find remote project file
            var remoteSolutionBasePath = @"/configuration";

            var localFilePath = localFile.FullName;

            var remoteHostIpAddress = ControllerIpAddress;
            var remoteUser = @"configurationuser";
            const int remotePort = 52326;


            var remoteFileInfos = UwpSftpClientHelper.GetRemoteDirFilesInfo(remoteSolutionBasePath,
                remoteHostIpAddress,
                remotePort,
                remoteUser,
                _privateSftpKey,
                out errorMessage).ToList();

            // A non-empty error message from the listing is treated as failure even if entries
            // were returned.
            if (errorMessage.IsNotNullOrEmpty())
            {
                return false;
            }

            var remoteProjectPath = "";
            // Only the first entry is used; its size is kept for the progress callback.
            if (remoteFileInfos.Any())
            {
                RemoteProjectFileSize = remoteFileInfos.First().Size;
                remoteProjectPath = remoteFileInfos.First().FullName;
            }


            // An empty listing leaves the path empty, whose extension is empty, so it fails here
            // too. Example: a first entry named project.uwp passes; project.bak fails.
            if (Path.GetExtension(remoteProjectPath) != ".uwp")
            {
                errorMessage = @"remote file not found";
                return false;
            }

            // Transfering file
            var ok = UwpSftpClientHelper.ReceiveFileFromRemoteDevice(localFilePath,
                remoteProjectPath,
                remoteHostIpAddress,
                remotePort,
                remoteUser,
                _privateSftpKey,
                out var message,
                SftpFileDownloadProgressCallback);

            // The helper's message is handed back through errorMessage for the caller's log.
            if (!ok)
            {
                errorMessage = message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Error ending; same as EndTaskUpload with the error flag set.
        /// </summary>
        private void EndTaskUploadError(string log)
        {
            EndTaskUpload(log);
        }

        /// <summary>
        /// Clears the Upload flag and refreshes the status bar, then logs and publishes the end
        /// step with Ok or Error and a fixed time of 0.1.
        /// </summary>
        private void EndTaskUpload(string log, bool err = true)
        {
            ToolTask &= ~(CtrlEnum.ToolTaskEnum.Upload);
            UpdateState(_state, true);

            if (err)
            {
                Logger.AddError(log, "Upload");
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S38_EndUploading, -1, "", StatusEnum.Error, 0.1));
            }
            else
            {
                Logger.AddInfo(log, "Upload");
                EventSrv.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S38_EndUploading, -1, "", StatusEnum.Ok, 0.1));
            }
        }

        /// <summary>
        /// Same percentage rule as the write callback, using the remote file size. Example: 300 of
        /// 1200 bytes gives 25. Nothing is published while that size is 0.
        /// </summary>
        private void SftpFileDownloadProgressCallback(ulong downloadedBytes)
        {
            if (RemoteProjectFileSize > 0)
            {
                var perc100 = 100;

                var perc = (int)(downloadedBytes * (double)perc100 / RemoteProjectFileSize);

                var s = $"Transferring file" + $" [{perc}%]";

                Logger.AddInfo(s, "Upload");
                EventSrv.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S33_FileTransferring, perc100, perc));
            }
        }
        #endregion

        #region Log

        /// <summary>
        /// Version helper that supplies the project file extension.
        /// </summary>
        public static Helpers.ToolVersionHelper ToolVersion =>
            Helpers.ToolVersionHelper.Instance;




        /// <summary>
        /// File mask built from the extension filter. Example: a filter of "abc" gives "*.abc". It
        /// is sent with the read and erase prepare requests.
        /// </summary>
        public string FileType => "*." + ToolVersion.GetFileExtensionFilter();

        #endregion
        #endregion
    }
}
