using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// This file has been generated automatically and should not be manually modified.
/// </summary>
public static class Recovery
{
    /// <summary>
    /// WindowTitle
    /// </summary>
    public static readonly Key WindowTitle = "WindowTitle";

    /// <summary>
    /// Confirm
    /// </summary>
    public static readonly Key Confirm = "Confirm";

    /// <summary>
    /// Backup
    /// </summary>
    public static readonly Key Backup = "Backup";

    /// <summary>
    /// Recover
    /// </summary>
    public static readonly Key Recover = "Recover";

    /// <summary>
    /// FtpServer
    /// </summary>
    public static readonly Key FtpServer = "FtpServer";

    /// <summary>
    /// Logs
    /// </summary>
    public static readonly Key Logs = "Logs";

    /// <summary>
    /// EnableBackupService
    /// </summary>
    public static readonly Key EnableBackupService = "EnableBackupService";

    /// <summary>
    /// EnableRemoteBackup
    /// </summary>
    public static readonly Key EnableRemoteBackup = "EnableRemoteBackup";

    /// <summary>
    /// Server
    /// </summary>
    public static readonly Key Server = "Server";

    /// <summary>
    /// BackupStorage
    /// </summary>
    public static readonly Key BackupStorage = "BackupStorage";

    /// <summary>
    /// MicroSD
    /// </summary>
    public static readonly Key MicroSD = "MicroSD";

    /// <summary>
    /// USB
    /// </summary>
    public static readonly Key USB = "USB";

    /// <summary>
    /// Remote
    /// </summary>
    public static readonly Key Remote = "Remote";

    /// <summary>
    /// LocalPC
    /// </summary>
    public static readonly Key LocalPC = "LocalPC";

    /// <summary>
    /// StorageSpace
    /// </summary>
    public static readonly Key StorageSpace = "StorageSpace";

    /// <summary>
    /// UsedSpace
    /// </summary>
    public static readonly Key UsedSpace = "UsedSpace";

    /// <summary>
    /// AvailableSpace
    /// </summary>
    public static readonly Key AvailableSpace = "AvailableSpace";

    /// <summary>
    /// BackupScheduler
    /// </summary>
    public static readonly Key BackupScheduler = "BackupScheduler";

    /// <summary>
    /// ScheduleType
    /// </summary>
    public static readonly Key ScheduleType = "ScheduleType";

    /// <summary>
    /// Time
    /// </summary>
    public static readonly Key Time = "Time";

    /// <summary>
    /// DayOfTheWeek
    /// </summary>
    public static readonly Key DayOfTheWeek = "DayOfTheWeek";

    /// <summary>
    /// DayOfTheMonth
    /// </summary>
    public static readonly Key DayOfTheMonth = "DayOfTheMonth";

    /// <summary>
    /// DateTime
    /// </summary>
    public static readonly Key DateTime = "DateTime";

    /// <summary>
    /// ImmediateBackup
    /// </summary>
    public static readonly Key ImmediateBackup = "ImmediateBackup";

    /// <summary>
    /// StartNewBackupNow
    /// </summary>
    public static readonly Key StartNewBackupNow = "StartNewBackupNow";

    /// <summary>
    /// StartFastBackupNow
    /// </summary>
    public static readonly Key StartFastBackupNow = "StartFastBackupNow";

    /// <summary>
    /// StartFastBackupNowWarning
    /// </summary>
    public static readonly Key StartFastBackupNowWarning = "StartFastBackupNowWarning";

    /// <summary>
    /// QuickBackup
    /// </summary>
    public static readonly Key QuickBackup = "QuickBackup";

    /// <summary>
    /// FastBackup
    /// </summary>
    public static readonly Key FastBackup = "FastBackup";

    /// <summary>
    /// Monday
    /// </summary>
    public static readonly Key Monday = "Monday";

    /// <summary>
    /// Tuesday
    /// </summary>
    public static readonly Key Tuesday = "Tuesday";

    /// <summary>
    /// Wednesday
    /// </summary>
    public static readonly Key Wednesday = "Wednesday";

    /// <summary>
    /// Thursday
    /// </summary>
    public static readonly Key Thursday = "Thursday";

    /// <summary>
    /// Friday
    /// </summary>
    public static readonly Key Friday = "Friday";

    /// <summary>
    /// Saturday
    /// </summary>
    public static readonly Key Saturday = "Saturday";

    /// <summary>
    /// Sunday
    /// </summary>
    public static readonly Key Sunday = "Sunday";

    /// <summary>
    /// Daily
    /// </summary>
    public static readonly Key Daily = "Daily";

    /// <summary>
    /// Weekly
    /// </summary>
    public static readonly Key Weekly = "Weekly";

    /// <summary>
    /// Monthly
    /// </summary>
    public static readonly Key Monthly = "Monthly";

    /// <summary>
    /// Planned
    /// </summary>
    public static readonly Key Planned = "Planned";

    /// <summary>
    /// LastDayOfTheMonth
    /// </summary>
    public static readonly Key LastDayOfTheMonth = "LastDayOfTheMonth";

    /// <summary>
    /// Protocol
    /// </summary>
    public static readonly Key Protocol = "Protocol";

    /// <summary>
    /// SftpAuth
    /// </summary>
    public static readonly Key SftpAuth = "SftpAuth";

    /// <summary>
    /// ServerAdd
    /// </summary>
    public static readonly Key ServerAdd = "ServerAdd";

    /// <summary>
    /// RemoteDir
    /// </summary>
    public static readonly Key RemoteDir = "RemoteDir";

    /// <summary>
    /// ServerUser
    /// </summary>
    public static readonly Key ServerUser = "ServerUser";

    /// <summary>
    /// ServerPass
    /// </summary>
    public static readonly Key ServerPass = "ServerPass";

    /// <summary>
    /// GetSharedKey
    /// </summary>
    public static readonly Key GetSharedKey = "GetSharedKey";

    /// <summary>
    /// UserPassword
    /// </summary>
    public static readonly Key UserPassword = "UserPassword";

    /// <summary>
    /// UserPreSharedKey
    /// </summary>
    public static readonly Key UserPreSharedKey = "UserPreSharedKey";

    /// <summary>
    /// RecoverSource
    /// </summary>
    public static readonly Key RecoverSource = "RecoverSource";

    /// <summary>
    /// SelectRestorePoint
    /// </summary>
    public static readonly Key SelectRestorePoint = "SelectRestorePoint";

    /// <summary>
    /// BackupSize
    /// </summary>
    public static readonly Key BackupSize = "BackupSize";

    /// <summary>
    /// SelectFile
    /// </summary>
    public static readonly Key SelectFile = "SelectFile";

    /// <summary>
    /// StartRecover
    /// </summary>
    public static readonly Key StartRecover = "StartRecover";

    /// <summary>
    /// Start
    /// </summary>
    public static readonly Key Start = "Start";

    /// <summary>
    /// Finish
    /// </summary>
    public static readonly Key Finish = "Finish";

    /// <summary>
    /// Operation
    /// </summary>
    public static readonly Key Operation = "Operation";

    /// <summary>
    /// Name
    /// </summary>
    public static readonly Key Name = "Name";

    /// <summary>
    /// Size
    /// </summary>
    public static readonly Key Size = "Size";

    /// <summary>
    /// Progress
    /// </summary>
    public static readonly Key Progress = "Progress";

    /// <summary>
    /// Status
    /// </summary>
    public static readonly Key Status = "Status";

    /// <summary>
    /// Action
    /// </summary>
    public static readonly Key Action = "Action";

    /// <summary>
    /// WarningNoRemoteIP
    /// </summary>
    public static readonly Key WarningNoRemoteIP = "WarningNoRemoteIP";

    /// <summary>
    /// PlannedBackup
    /// </summary>
    public static readonly Key PlannedBackup = "PlannedBackup";

    /// <summary>
    /// PlannedSelectDate
    /// </summary>
    public static readonly Key PlannedSelectDate = "PlannedSelectDate";

    /// <summary>
    /// PlannedSend
    /// </summary>
    public static readonly Key PlannedSend = "PlannedSend";

    /// <summary>
    /// OpRunning
    /// </summary>
    public static readonly Key OpRunning = "OpRunning";

    /// <summary>
    /// OpEnd
    /// </summary>
    public static readonly Key OpEnd = "OpEnd";

    /// <summary>
    /// OpAbort
    /// </summary>
    public static readonly Key OpAbort = "OpAbort";

    /// <summary>
    /// OpError
    /// </summary>
    public static readonly Key OpError = "OpError";

    /// <summary>
    /// OpBackup
    /// </summary>
    public static readonly Key OpBackup = "OpBackup";

    /// <summary>
    /// Operations
    /// </summary>
    public static readonly Key Operations = "Operations";

    /// <summary>
    /// RecoveryOperations
    /// </summary>
    public static readonly Key RecoveryOperations = "RecoveryOperations";

    /// <summary>
    /// ManualBackup
    /// </summary>
    public static readonly Key ManualBackup = "ManualBackup";

    /// <summary>
    /// GenerateSharedKey
    /// </summary>
    public static readonly Key GenerateSharedKey = "GenerateSharedKey";

    /// <summary>
    /// ServerTest
    /// </summary>
    public static readonly Key ServerTest = "ServerTest";

    /// <summary>
    /// SaveKeyFile
    /// </summary>
    public static readonly Key SaveKeyFile = "SaveKeyFile";

    /// <summary>
    /// ServerTestResult
    /// </summary>
    public static readonly Key ServerTestResult = "ServerTestResult";

    /// <summary>
    /// EstimatedFinish
    /// </summary>
    public static readonly Key EstimatedFinish = "EstimatedFinish";

    /// <summary>
    /// EstimatedSize
    /// </summary>
    public static readonly Key EstimatedSize = "EstimatedSize";

    /// <summary>
    /// RunningOperation
    /// </summary>
    public static readonly Key RunningOperation = "RunningOperation";

    /// <summary>
    /// HistoricalLogs
    /// </summary>
    public static readonly Key HistoricalLogs = "HistoricalLogs";

    /// <summary>
    /// OpIsRunning
    /// </summary>
    public static readonly Key OpIsRunning = "OpIsRunning";

    /// <summary>
    /// OpRunBackup
    /// </summary>
    public static readonly Key OpRunBackup = "OpRunBackup";

    /// <summary>
    /// OpRunFastBackup
    /// </summary>
    public static readonly Key OpRunFastBackup = "OpRunFastBackup";

    /// <summary>
    /// OpRunRestore
    /// </summary>
    public static readonly Key OpRunRestore = "OpRunRestore";

    /// <summary>
    /// ServerPort
    /// </summary>
    public static readonly Key ServerPort = "ServerPort";

    /// <summary>
    /// Abort
    /// </summary>
    public static readonly Key Abort = "Abort";

    /// <summary>
    /// Refresh
    /// </summary>
    public static readonly Key Refresh = "Refresh";

    /// <summary>
    /// DlgAbort
    /// </summary>
    public static readonly Key DlgAbort = "DlgAbort";

    /// <summary>
    /// DlgBackup
    /// </summary>
    public static readonly Key DlgBackup = "DlgBackup";

    /// <summary>
    /// DlgFastBackup
    /// </summary>
    public static readonly Key DlgFastBackup = "DlgFastBackup";

    /// <summary>
    /// DlgRestore
    /// </summary>
    public static readonly Key DlgRestore = "DlgRestore";

    /// <summary>
    /// DlgConfigDuringBackup
    /// </summary>
    public static readonly Key DlgConfigDuringBackup = "DlgConfigDuringBackup";

    /// <summary>
    /// OpRestore
    /// </summary>
    public static readonly Key OpRestore = "OpRestore";

    /// <summary>
    /// ErrorDesc
    /// </summary>
    public static readonly Key ErrorDesc = "ErrorDesc";

    /// <summary>
    /// NoSpace
    /// </summary>
    public static readonly Key NoSpace = "NoSpace";

    /// <summary>
    /// DlgNoSpace
    /// </summary>
    public static readonly Key DlgNoSpace = "DlgNoSpace";

    /// <summary>
    /// OpFastBackup
    /// </summary>
    public static readonly Key OpFastBackup = "OpFastBackup";

    /// <summary>
    /// StoragePath
    /// </summary>
    public static readonly Key StoragePath = "StoragePath";

    /// <summary>
    /// Executed
    /// </summary>
    public static readonly Key Executed = "Executed";

    /// <summary>
    /// SendFileToController
    /// </summary>
    public static readonly Key SendFileToController = "SendFileToController";

    /// <summary>
    /// PcRestoreNoSpace
    /// </summary>
    public static readonly Key PcRestoreNoSpace = "PcRestoreNoSpace";

    /// <summary>
    /// NoValidIpAddr
    /// </summary>
    public static readonly Key NoValidIpAddr = "NoValidIpAddr";

    /// <summary>
    /// EstimatedBackupTime
    /// </summary>
    public static readonly Key EstimatedBackupTime = "EstimatedBackupTime";

    /// <summary>
    /// EstimatedBackupSpace
    /// </summary>
    public static readonly Key EstimatedBackupSpace = "EstimatedBackupSpace";

    /// <summary>
    /// LastPlannedBackup
    /// </summary>
    public static readonly Key LastPlannedBackup = "LastPlannedBackup";

    /// <summary>
    /// Minutes
    /// </summary>
    public static readonly Key Minutes = "Minutes";

    /// <summary>
    /// DescNormal
    /// </summary>
    public static readonly Key DescNormal = "DescNormal";

    /// <summary>
    /// DescFast
    /// </summary>
    public static readonly Key DescFast = "DescFast";

    /// <summary>
    /// EnterPassword
    /// </summary>
    public static readonly Key EnterPassword = "EnterPassword";

    /// <summary>
    /// ControllerNotConnected
    /// </summary>
    public static readonly Key ControllerNotConnected = "ControllerNotConnected";

    /// <summary>
    /// RecoveryError
    /// </summary>
    public static readonly Key RecoveryError = "RecoveryError";

    /// <summary>
    /// LastOperation
    /// </summary>
    public static readonly Key LastOperation = "LastOperation";

    /// <summary>
    /// LastOperationDone
    /// </summary>
    public static readonly Key LastOperationDone = "LastOperationDone";

    /// <summary>
    /// LastOperationError
    /// </summary>
    public static readonly Key LastOperationError = "LastOperationError";

    /// <summary>
    /// LastOperationAbort
    /// </summary>
    public static readonly Key LastOperationAbort = "LastOperationAbort";

    /// <summary>
    /// CopyingFile
    /// </summary>
    public static readonly Key CopyingFile = "CopyingFile";

    /// <summary>
    /// OpNoOperation
    /// </summary>
    public static readonly Key OpNoOperation = "OpNoOperation";

    /// <summary>
    /// OpBackupDeleted
    /// </summary>
    public static readonly Key OpBackupDeleted = "OpBackupDeleted";

    /// <summary>
    /// OpRemoteBackup
    /// </summary>
    public static readonly Key OpRemoteBackup = "OpRemoteBackup";

    /// <summary>
    /// DlgRebootDuringBackup
    /// </summary>
    public static readonly Key DlgRebootDuringBackup = "DlgRebootDuringBackup";
}
