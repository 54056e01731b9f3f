/*
 * Keeps the last known state of one controller as a set of request groups, and tracks whether each
 * request to that controller got an answer. Before a message goes out, ActivateTimeout finds the
 * group that matches the message body type, sets that group's Get or Set side to Waiting and
 * stamps the send time. When a reply arrives, the group's Update method sets the receive stamp,
 * moves Waiting to Received and copies the reply fields. CheckTimeout moves a side that is still
 * Waiting to Timeout once enough seconds have passed. The GetStatusTimeout methods compare the
 * send and receive stamps without changing any state.
 */
using NLog;
using System;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel;
using FENTATIA.Remote.CmtClient.MessageBodies;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.ResetDb.MessageBodies;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Model.CtrlManager.FwUpgrade;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Project;
using System.Collections.Generic;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    /// <summary>
    /// Aggregate for one controller connection. Each functional area has its own group object, and
    /// each group keeps a separate request state for reads (Get) and writes (Set).
    /// </summary>
    public class CtrlData
    {
        /// <summary>
        /// Builds every group up front, so ActivateTimeout and the group readers can use any
        /// property without checking for null.
        /// </summary>
        public CtrlData()
        {
            // The connection time is taken when the object is created, not when a first reply
            // arrives.
            ConnectedTime = DateTime.Now;
            // The text shows the full connection time, formatted with the current culture.
            ConnectedTimeTxt = ConnectedTime.ToStringCurrentCulture();

            Acl = new CtrlDataGroupAcl();
            DynDns = new CtrlDataGroupDynDns();
            Http = new CtrlDataGroupHttp();
            Master = new CtrlDataGroupMaster();
            Nwk = new CtrlDataGroupNwk();
            Psw = new CtrlDataGroupPsw();
            Time = new CtrlDataGroupTime();
            System = new CtrlDataGroupSystem();
            SecureKey = new CtrlDataGroupSecureKey();
            DiscoveryHsBus = new CtrlDataGroupDiscoveryHsBus();
            Download = new CtrlDataGroupDownload();
            FwUpgrade = new CtrlDataGroupFwUpgrade();
            Live = new CtrlDataGroupLive();
            TestSms = new CtrlDataGroupTestSms();
            TestModem = new CtrlDataGroupTestModem();
            TestMail = new CtrlDataGroupTestMail();
            DaliT8 = new CtrlDataGroupDaliT8();
            Storage = new CtrlDataGroupStorage();
            RemoteServer = new CtrlDataGroupRemoteServer();
            Dali2ScanGws = new CtrlDataGroupDali2ScanGws();
            Dali2Scan = new CtrlDataGroupDali2Scan();
            Dali2Cmds = new CtrlDataGroupDali2Cmds();
            BackupEstimation = new CtrlDataGroupBackupEstimation();
            BackupExecute = new CtrlDataGroupBackupExecute();
            BackupLog = new CtrlDataGroupBackupLog();
            BackupPassw = new CtrlDataGroupBackupPassword();
            BackupRunning = new CtrlDataGroupBackupRunning();
            BackupList = new CtrlDataGroupBackupList();
            BackupRestore = new CtrlDataGroupBackupRestore();
            BackupPrepare = new CtrlDataGroupBackupPrepare();
            BackupAbort = new CtrlDataGroupBackupAbort();
            ResetDbStatus = new CtrlDataGroupResetDbStatus();
        }

        public DateTime ConnectedTime { get; set; }
        /// <summary>
        /// Not set in the constructor, so it keeps the default DateTime value until something
        /// assigns it.
        /// </summary>
        public DateTime DisconnectedTime { get; set; }
        public string ConnectedTimeTxt { get; set; }
        public string DisconnectedTimeTxt { get; set; }
        public CtrlDataGroupAcl Acl { get; internal set; }
        public CtrlDataGroupDynDns DynDns { get; internal set; }
        public CtrlDataGroupHttp Http { get; internal set; }
        public CtrlDataGroupMaster Master { get; internal set; }
        public CtrlDataGroupNwk Nwk { get; internal set; }
        public CtrlDataGroupPsw Psw { get; internal set; }
        public CtrlDataGroupTime Time { get; internal set; }
        public CtrlDataGroupSystem System { get; internal set; }
        public CtrlDataGroupSecureKey SecureKey { get; internal set; }
        public CtrlDataGroupDiscoveryHsBus DiscoveryHsBus { get; internal set; }
        public CtrlDataGroupDownload Download { get; internal set; }
        public CtrlDataGroupFwUpgrade FwUpgrade { get; internal set; }
        public CtrlDataGroupLive Live { get; internal set; }
        public CtrlDataGroupDali2ScanGws Dali2ScanGws { get; internal set; }
        public CtrlDataGroupDali2Scan Dali2Scan { get; internal set; }
        public CtrlDataGroupDali2Cmds Dali2Cmds { get; internal set; }
        public CtrlDataGroupTestSms TestSms { get; internal set; }
        public CtrlDataGroupTestModem TestModem { get; internal set; }
        public CtrlDataGroupTestMail TestMail { get; internal set; }
        public CtrlDataGroupDaliT8 DaliT8 { get; internal set; }
        public CtrlDataGroupStorage Storage { get; internal set; }
        public CtrlDataGroupRemoteServer RemoteServer { get; internal set; }
        public CtrlDataGroupBackupEstimation BackupEstimation { get; internal set; }
        public CtrlDataGroupBackupExecute BackupExecute { get; internal set; }
        public CtrlDataGroupBackupLog BackupLog { get; internal set; }
        public CtrlDataGroupBackupPassword BackupPassw { get; internal set; }
        public CtrlDataGroupBackupRunning BackupRunning { get; internal set; }
        public CtrlDataGroupBackupList BackupList { get; internal set; }
        public CtrlDataGroupBackupRestore BackupRestore { get; internal set; }
        public CtrlDataGroupBackupPrepare BackupPrepare { get; internal set; }
        /// <summary>
        /// Unlike the other groups, this one has a private setter, so only the constructor of this
        /// class ever assigns it.
        /// </summary>
        public CtrlDataGroupBackupAbort BackupAbort { get; private set; }
        public CtrlDataGroupResetDbStatus ResetDbStatus { get; internal set; }

        /// <summary>
        /// Tests the body type against each known request in turn. The first match marks one side
        /// of one group as Waiting, stamps its send time and returns, so each message touches at
        /// most one group. Body types that match nothing leave all state unchanged. Call this
        /// before the message is sent so the send stamp comes before the reply's receive stamp;
        /// otherwise GetStatusTimeout would treat the reply as stale.
        /// </summary>
        public void ActivateTimeout(Dispatcher.Library.Json.Messages.IMessage msg)
        {
            // DisasterRecovery
            if (msg.body is MsgBodyDisasterRecoveryGeneratePreSharedKey)
            {
                RemoteServer.StateGet = CtrlRquestEnum.Waiting;
                RemoteServer.SendTimeStampGet = DateTime.Now;
                return;
            }

            // This request is tracked on RemoteServer's Set side, the same side as the Save
            // request below, while the pre-shared key request above uses the Get side.
            if (msg.body is MsgBodyDisasterRecoveryFtpServerPasswordGet)
            {
                RemoteServer.StateSet = CtrlRquestEnum.Waiting;
                RemoteServer.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryFtpServerPasswordSave)
            {
                RemoteServer.StateSet = CtrlRquestEnum.Waiting;
                RemoteServer.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryBackupExecute)
            {
                BackupExecute.StateSet = CtrlRquestEnum.Waiting;
                BackupExecute.SendTimeStampSet = DateTime.Now;
                return;
            }

            // Both log requests share BackupLog's single Get side, so a reply to either one clears
            // the Waiting state for both.
            if (msg.body is MsgBodyDisasterRecoveryGetBackupLog || msg.body is MsgBodyDisasterRecoveryGetBackupLogRun)
            {
                BackupLog.StateGet = CtrlRquestEnum.Waiting;
                BackupLog.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryGetPassword)
            {
                BackupPassw.StateGet = CtrlRquestEnum.Waiting;
                BackupPassw.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoverySetPassword)
            {
                BackupPassw.StateSet = CtrlRquestEnum.Waiting;
                BackupPassw.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryGetOperationRunning)
            {
                BackupRunning.StateGet = CtrlRquestEnum.Waiting;
                BackupRunning.SendTimeStampGet = DateTime.Now;
                return;
            }

            // ResetDb
            if (msg.body is MsgBodyGetResetDbStatus)
            {
                ResetDbStatus.StateGet = CtrlRquestEnum.Waiting;
                ResetDbStatus.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryGetRecoveryList)
            {
                BackupList.StateGet = CtrlRquestEnum.Waiting;
                BackupList.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryRestoreExecute)
            {
                BackupRestore.StateSet = CtrlRquestEnum.Waiting;
                BackupRestore.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryPrepareStorageSpace)
            {
                BackupPrepare.StateSet = CtrlRquestEnum.Waiting;
                BackupPrepare.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryBackupAbort)
            {
                BackupAbort.StateSet = CtrlRquestEnum.Waiting;
                BackupAbort.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyDisasterRecoveryGetBackupEstimation)
            {
                BackupEstimation.StateGet = CtrlRquestEnum.Waiting;
                BackupEstimation.SendTimeStampGet = DateTime.Now;
                return;
            }

            // TOOL

            if (msg.body is MsgBodyToolGetAclSettings)
            {
                Acl.StateGet = CtrlRquestEnum.Waiting;
                Acl.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolSetAclSettings)
            {
                Acl.StateSet = CtrlRquestEnum.Waiting;
                Acl.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolGetDynDns)
            {
                DynDns.StateGet = CtrlRquestEnum.Waiting;
                DynDns.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolSetDynDns)
            {
                DynDns.StateSet = CtrlRquestEnum.Waiting;
                DynDns.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolGetHttpsSettings)
            {
                Http.StateGet = CtrlRquestEnum.Waiting;
                Http.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolSetHttpsSettings)
            {
                Http.StateSet = CtrlRquestEnum.Waiting;
                Http.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolGetNetworkSettings)
            {
                Nwk.StateGet = CtrlRquestEnum.Waiting;
                Nwk.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolSetNetworkSettings)
            {
                Nwk.StateSet = CtrlRquestEnum.Waiting;
                Nwk.SendTimeStampSet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolGetDateTime)
            {
                Time.StateGet = CtrlRquestEnum.Waiting;
                Time.SendTimeStampGet = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolSetDateTime)
            {
                Time.StateSet = CtrlRquestEnum.Waiting;
                Time.SendTimeStampSet = DateTime.Now;
                return;
            }

            // Firmware upgrade does not use the Waiting state. It sets its own phase, clears the
            // executed flag for this phase and records when the phase started.
            if (msg.body is MsgBodyToolPrepareFirmwareUpgrade)
            {
                FwUpgrade.State = FwUpgradeEnum.Preparing;
                FwUpgrade.ExecutedPrepare = false;
                FwUpgrade.TimeStampStartPrepare = DateTime.Now;
                return;
            }

            if (msg.body is MsgBodyToolStartFirmwareUpgrade)
            {
                FwUpgrade.State = FwUpgradeEnum.Upgrading;
                FwUpgrade.ExecutedStart = false;
                FwUpgrade.TimeStampStartUpgrade = DateTime.Now;
                return;
            }

            // Only the send stamp moves here and Master's state is left unchanged, so CheckTimeout
            // does not react to this request. GetStatusTimeoutGet can still compare the send stamp
            // with the receive stamp.
            if (msg.body is MsgBodyLiveConnectionInfo)
            {
                Master.SendTimeStampGet = DateTime.Now;
                return;
            }
        }
    }

    public class CtrlDataGroupBackupAbort : CtrlDataGroup
    {
        public bool Result { get; set; }

        /// <summary>
        /// A null body returns before anything changes, so the Set side stays Waiting and a later
        /// CheckTimeout can still turn it into Timeout.
        /// </summary>
        public void UpdateSetBackupAbort(MsgBodyDisasterRecoveryBackupAbort body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            // Only Waiting becomes Received. A reply that arrives after a Timeout still refreshes
            // the data and the receive stamp but leaves the state at Timeout.
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            Result = body.Success;

            Logger.AddDebug("SetBackupAbort ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupEstimation : CtrlDataGroup
    {
        public bool Result { get; set; }
        public int ScheduledType { get; set; }
        public int ScheduledNextUtc { get; set; }
        public int BackgroudSize { get; set; }
        public int BackgroudTime { get; set; }
        public int FastSize { get; set; }
        public int FastTime { get; set; }
        public string NextPlannedDate { get; set; }
        public string NextPlannedTime { get; set; }

        /// <summary>
        /// Copies the backup size, time and schedule figures from the reply. The next planned date
        /// and time are copied only while the planned run has not yet been executed.
        /// </summary>
        public void UpdateGetBackupEstimation(MsgBodyDisasterRecoveryGetBackupEstimation body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            Result = body.Result;
            ScheduledType = body.ScheduleType;
            ScheduledNextUtc = body.NextScheduledUtc;
            BackgroudSize = body.BackgroudSize;
            BackgroudTime = body.BackgroudTime;
            FastSize = body.FastSize;
            FastTime = body.FastTime;
            // The planned fields are cleared first, so a reply that reports the planned run as
            // executed leaves them empty instead of keeping the values from an earlier reply.
            NextPlannedDate = string.Empty;
            NextPlannedTime = string.Empty;
            if (!body.PlannedExecuted)
            {
                NextPlannedDate = body.PlannedDate;
                NextPlannedTime = body.PlannedTime;
            }

            Logger.AddDebug("GetBackupEstimation ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupExecute : CtrlDataGroup
    {
        public bool Result { get; set; }

        public void UpdateSetBackupExecute(MsgBodyDisasterRecoveryBackupExecute body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            Result = body.Success;

            Logger.AddDebug("SetBackupExecute ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupList : CtrlDataGroup
    {
        public bool Result { get; set; }
        public List<FileInfo> RecoveryListMap { get; set; }

        public void UpdateGetRecoveryList(MsgBodyDisasterRecoveryGetRecoveryList body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            RecoveryListMap = body.RecoveryListMap;
            Result = body.Success;

            Logger.AddDebug("GetRecoveryList ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupLog : CtrlDataGroup
    {
        public bool Result { get; set; }
        public bool ResultRun { get; set; }
        public List<LogInfo> LogList { get; set; }
        public List<LogInfo> LogListRun { get; set; }


        /// <summary>
        /// Handles the plain log reply. It shares the Get state and the receive stamp with
        /// UpdateBackupLogsRun but fills its own list and result flag.
        /// </summary>
        public void UpdateBackupLogs(MsgBodyDisasterRecoveryGetBackupLog body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            LogList = body.BackupLogList;
            Result = body.Success;

            Logger.AddDebug("BackupGetLogs ", "Ctrl");
        }

        /// <summary>
        /// Handles the run log reply. It updates the same Get side as UpdateBackupLogs, so
        /// whichever reply comes first clears Waiting.
        /// </summary>
        public void UpdateBackupLogsRun(MsgBodyDisasterRecoveryGetBackupLogRun body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            LogListRun = body.BackupLogList;
            ResultRun = body.Success;

            Logger.AddDebug("BackupGetRunLogs ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupPassword : CtrlDataGroup
    {
        public bool Result { get; set; }
        public string Password { get; set; }
        public string SerialNumber { get; set; }

        /// <summary>
        /// The read reply and the write reply below both overwrite the same Password and
        /// SerialNumber properties. They differ only in which side's stamp and state they update.
        /// </summary>
        public void UpdateGetPassword(MsgBodyDisasterRecoveryGetPassword body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            Result = body.Result;
            Password = body.Password;
            SerialNumber = body.SerialNumber;

            Logger.AddDebug("GetBackupPassword ", "Ctrl");
        }

        /// <summary>
        /// A write reply also carries the password and serial number back, so after a Set these
        /// properties hold what the controller reported, not what was sent.
        /// </summary>
        public void UpdateSetPassword(MsgBodyDisasterRecoverySetPassword body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            Result = body.Result;
            Password = body.Password;
            SerialNumber = body.SerialNumber;

            Logger.AddDebug("SetBackupPassword ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupPrepare : CtrlDataGroup
    {
        public bool Result { get; set; }
        public int WritableDevice { get; set; }
        public bool IsDeviceWritable { get; set; }
        public bool RestoreFromServer { get; set; }

        /// <summary>
        /// Records which device was reported and whether writing to it is on, using the Set side
        /// because preparing storage is sent as a write request.
        /// </summary>
        public void UpdateBackupSetPrepareStorageSpace(MsgBodyDisasterRecoveryPrepareStorageSpace body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            WritableDevice = body.Device;
            IsDeviceWritable = body.WriteOnOff;
            Result = body.Result;

            Logger.AddDebug("SetBackupPrepareStorageSpace ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupRestore : CtrlDataGroup
    {
        public bool Result { get; set; }
        public bool ResultList { get; set; }
        public bool RestoreFromServer { get; set; }

        public void UpdateSetRestoreExecute(MsgBodyDisasterRecoveryRestoreExecute body)
        {

            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            // RestoreFromServer comes from the reply, so it reflects where the controller says the
            // restore ran from.
            RestoreFromServer = body.Server;
            Result = body.Result;

            Logger.AddDebug("SetRestoreBackupExecute ", "Ctrl");
        }
    }

    public class CtrlDataGroupBackupRunning : CtrlDataGroup
    {
        public bool Result { get; set; }
        public Events.DisasterRecoveryOperationRunningEvent.OperationRunningEnum Operation { get; set; }
        
        /// <summary>
        /// Converts the reported running operation into the event enum by its text form, falling
        /// back to None when the text does not parse.
        /// </summary>
        public void UpdateOperationRunning(MsgBodyDisasterRecoveryGetOperationRunning body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;
            
            // Reset first, because Enum.TryParse leaves the out value at its default on failure.
            // Assigning only on success keeps None for an unknown name. The two enums are linked
            // by names, and numeric text would also parse.
            Operation = Events.DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None;

            if (Enum.TryParse(body.OperationRunning.ToString(), out Events.DisasterRecoveryOperationRunningEvent.OperationRunningEnum o))
                Operation = o;

            Result = body.Result;
            
            Logger.AddDebug($"BackupRunning {Operation} ","Ctrl");
        }
    }

    /// <summary>
    /// Base class for every request group. It holds the send stamp, receive stamp and state for
    /// each side, plus the timeout checks shared by all groups.
    /// </summary>
    public class CtrlDataGroup
    {
        /// <summary>
        /// Static, so all groups share one logger, named after this base class.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        protected const string CtrlTags = "Ctrl";
        /// <summary>
        /// Set to true by the first accepted reply of either side and never cleared here, so it
        /// means "some data has arrived at least once".
        /// </summary>
        public bool DataReceived { get; set; }

        public DateTime SendTimeStampGet { get; set; }
        public DateTime SendTimeStampSet { get; set; }
        public DateTime LastTimeStampGet { get; set; }
        public DateTime LastTimeStampSet { get; set; }
        /// <summary>
        /// Each side moves Waiting to Received in an Update method, or Waiting to Timeout in
        /// OnCheckTimeout. Received and Timeout stay until ActivateTimeout sets Waiting again.
        /// </summary>
        public CtrlRquestEnum StateGet { get; set; }
        public CtrlRquestEnum StateSet { get; set; }
        public bool? GetStatusTimeoutSet(int timeout = 10)
        {
            return GetStatusTimeout(SendTimeStampSet, LastTimeStampSet, timeout);
        }

        public bool? GetStatusTimeoutGet(int timeout = 10)
        {
            return GetStatusTimeout(SendTimeStampGet, LastTimeStampGet, timeout);
        }
        /// <summary>
        /// Picks the side whose last reply is newer, with ties going to Set. For example, if the
        /// Set reply came at 10:00:05 and the Get reply at 10:00:07, the difference is negative, so
        /// the Get side is checked.
        /// </summary>
        public bool? GetStatusTimeoutLast(int timeout = 10)
        {
            if((LastTimeStampSet - LastTimeStampGet) >= TimeSpan.FromSeconds(0))
                return GetStatusTimeout(SendTimeStampSet, LastTimeStampSet, timeout);
            else
                return GetStatusTimeout(SendTimeStampGet, LastTimeStampGet, timeout);
        }
        /// <summary>
        /// Returns true if a reply arrived at or after the send stamp, null if no reply came and at
        /// least timeout seconds have passed since sending, and false while still waiting. Example:
        /// sent at 12:00:00, last reply at 11:59:50, timeout 10 gives false at 12:00:04 and null
        /// from 12:00:10. With both stamps at their default, the difference is zero, so the result
        /// is true.
        /// </summary>
        private bool? GetStatusTimeout(DateTime refDataTime, DateTime lastDataTime, int timeout = 10)
        {
            if (lastDataTime - refDataTime >= TimeSpan.FromSeconds(0))
                return true;
            if (DateTime.Now - refDataTime >= TimeSpan.FromSeconds(timeout))
                return null;

            return false;
        }

        /// <summary>
        /// The default here is 5 seconds, while the GetStatusTimeout methods default to 10, so the
        /// same request can be marked Timeout here before those methods return null.
        /// </summary>
        public bool CheckTimeout(int sec = 5)
        {
            return OnCheckTimeout(sec);
        }

        /// <summary>
        /// Checks each side on its own and returns true only if this call moved at least one side
        /// from Waiting to Timeout. A side already at Timeout is not reported again. Derived groups
        /// can override this to change the rule.
        /// </summary>
        protected virtual bool OnCheckTimeout(int sec)
        {
            bool ret = false;

            if (StateGet == CtrlRquestEnum.Waiting)
            {
                if (DateTime.Now - SendTimeStampGet >= TimeSpan.FromSeconds(sec))
                {
                    StateGet = CtrlRquestEnum.Timeout;
                    ret = true;
                }
            }

            if (StateSet == CtrlRquestEnum.Waiting)
            {
                if (DateTime.Now - SendTimeStampSet >= TimeSpan.FromSeconds(sec))
                {
                    StateSet = CtrlRquestEnum.Timeout;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true while either side is still Waiting for its reply.
        /// </summary>
        public bool GetReloadTimerTimeout()
        {
            if (StateGet == CtrlRquestEnum.Waiting || StateSet == CtrlRquestEnum.Waiting)
                return true;
            
            return false;            
        }

        /// <summary>
        /// Looks up the project instance on every access instead of keeping a reference.
        /// </summary>
        protected Project.Project Project { get { return FENTATIA.Model.Project.Project.GetInstance(); } }

        /// <summary>
        /// Asks the factory for the event service on each access. The property is static, so it
        /// needs no group instance.
        /// </summary>
        protected static FENTATIA.Events.IEventService EventSrv
        {
            get
            {
                return FENTATIA.Events.FactoryEventService.GetEventService();
            }
        }
    }

    /// <summary>
    /// Keeps the access rules and the password flags reported by the controller.
    /// </summary>
    public class CtrlDataGroupAcl : CtrlDataGroup
    {
        public CtrlDataGroupAcl()
        {
            // Starts with an empty list, so readers see no rules rather than null until the first
            // reply.
            ListRules = new List<string>();
        }

        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public IList<string> ListRules { get; set; }

        /// <summary>
        /// A write reply carries the rule list and both password flags and updates the Set side.
        /// </summary>
        public void UpdateSet(MsgBodyToolSetAclSettings body)
        {
            if (body == null) //error
                return;

            DataReceived = true;

            LastTimeStampSet = DateTime.Now;
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;

            WrongPassword = body.WrongPassword;
            ProtectedWithPassword = body.ProtectedWithPassword;
            ListRules = body.AclListRules;

            Logger.AddInfo("ToolSetAclSettings message received ", "Ctrl");
        }

        /// <summary>
        /// A read reply updates only the rule list, so WrongPassword and ProtectedWithPassword keep
        /// whatever the last write reply set.
        /// </summary>
        public void UpdateGet(MsgBodyToolGetAclSettings body)
        {
            if (body == null) //error
                return;

            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;

            // Replaces the list with the reply's rules rather than merging, so rules missing from
            // the reply disappear.
            ListRules = body.AclListRules;

            Logger.AddInfo("ToolGetAclSettings message received ", "Ctrl");
        }
    }
}
