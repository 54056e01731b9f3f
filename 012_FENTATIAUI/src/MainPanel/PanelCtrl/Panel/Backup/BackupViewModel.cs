/*
 * Runs the controller backup and restore panel. User actions become disaster-recovery command
 * messages sent through SendGetDataCmd and SendSetDataCmd, and the controller's replies come back
 * to OnStatusEvent as CtrlData groups that are mapped onto bindable properties. CheckReceivedState
 * lets each reply group be consumed once, then a handler for that group updates the storage lists,
 * the restore file list, passwords, estimates, status text or the progress bar. BackupInProgress
 * is the shared busy flag: every start command sets it before sending, and replies, the download
 * path or ProgressBarMonitoring clear it. ProgressBarMonitoring also starts and stops a
 * BackupProgressMonitor that polls the running operation and the run log. Restore passwords are
 * looked up from a BackupPasswordManager by serial number and date, and backup passwords are saved
 * to it.
 */
using System;
using Keys = FENTATIA.Localization.Keys;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using FENTATIA.Model.Backup;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.CtrlManager.FwUpgrade;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using FENTATIA.Remote.UwpSftpClient.Helpers;
using FENTATIA.UI.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Extensions;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Helpers;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs;
using FENTATIA.Extensions;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Localization;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup
{
    /// <summary>
    /// Overrides the panel hooks OnInitData, OnCommandGet, OnCommandSet, OnStatusEvent and
    /// OnGetClipBoardTxt. Every controller reply handled by this class enters through
    /// OnStatusEvent.
    /// </summary>
    public class BackupViewModel : CtrlPanelViewModel
    {
        private static NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        bool backupPeriodicIsCollapsed;

        /// <summary>
        /// Like every property setter in this class, it returns early when the value is unchanged,
        /// so bindings are notified only on a real change.
        /// </summary>
        public bool BackupPeriodicIsCollapsed
        {
            get { return backupPeriodicIsCollapsed; }
            set
            {
                if (backupPeriodicIsCollapsed == value)
                {
                    return;
                }

                backupPeriodicIsCollapsed = value;
                OnPropertyChanged(nameof(BackupPeriodicIsCollapsed));
            }
        }

        bool backupCreateIsCollapsed;

        public bool BackupCreateIsCollapsed
        {
            get { return backupCreateIsCollapsed; }
            set
            {
                if (backupCreateIsCollapsed == value)
                {
                    return;
                }

                backupCreateIsCollapsed = value;
                OnPropertyChanged(nameof(BackupCreateIsCollapsed));
            }
        }
        bool backupRestoreIsCollapsed;

        public bool BackupRestoreIsCollapsed
        {
            get { return backupRestoreIsCollapsed; }
            set
            {
                if (backupRestoreIsCollapsed == value)
                {
                    return;
                }

                backupRestoreIsCollapsed = value;
                OnPropertyChanged(nameof(BackupRestoreIsCollapsed));
            }
        }

        /// <summary>
        /// Completed with true by BackupPrepareEvents when a prepare-storage reply arrives. A
        /// caller can set it before sending CommandBackupSetStorageWritable and await its Task.
        /// TrySetResult means a second reply on an already completed source does not throw.
        /// </summary>
        public TaskCompletionSource<bool> tcs = null;

        /// <summary>
        /// Writable flag per local storage, keyed 0 and 1 like Storage. CommandBackupDownloadFile
        /// refuses to copy unless the entry for the current Storage is true. BackupPrepareEvents
        /// rewrites both entries on each prepare reply.
        /// </summary>
        public Dictionary<int, bool> WritableStorage;

        /// <summary>
        /// Byte length of the file being copied, set just before the SFTP transfer so the progress
        /// callback can turn uploaded bytes into a percentage.
        /// </summary>
        private long SourceFileLength;

        /// <summary>
        /// Rebuilds DataSource from the controller's recovery list. A null list leaves the current
        /// rows untouched. Otherwise the rows are cleared first, so an empty list empties the grid.
        /// Entries for which GetRecoverBackupRow yields null are skipped.
        /// </summary>
        void UpdateRestoreSource(List<FENTATIA.Remote.DisasterRecovery.MessageBodies.FileInfo> RecoveryListMap)
        {
            if (RecoveryListMap == null)
            {
                return;
            }
            DataSource.Clear();
            foreach (FENTATIA.Remote.DisasterRecovery.MessageBodies.FileInfo backupInfo in RecoveryListMap)
            {
                RestoreRow row = GetRecoverBackupRow(backupInfo);
                if (row != null)
                {
                    DataSource.Add(row);
                }
            }
        }

        /// <summary>
        /// Turns one backup file entry into a grid row. Date, name and serial number are extracted
        /// by FileInfoExtension. The row is null when no serial number can be found, and callers
        /// treat that as an invalid backup.
        /// </summary>
        private RestoreRow GetRecoverBackupRow(FENTATIA.Remote.DisasterRecovery.MessageBodies.FileInfo backupInfo)
        {
            string fileName = backupInfo.F;
            string size = ByteSizeSuffixHelper.SizeSuffix((ulong)backupInfo.S, 1);
            DateTime date = FileInfoExtension.GetDateTime(backupInfo);
            string name = FileInfoExtension.GetBackupName(backupInfo);
            string serialNumber = FileInfoExtension.GetSerialNumber(backupInfo);
            if (serialNumber.IsNullOrEmpty())
            {
                return null;
            }
            // The restore password is recovered from the PC-side archive by serial and backup
            // date, so a backup made from this PC can be restored without retyping its password.
            string password = _PasswordManager.RecoverPassword(serialNumber, date);
            return new RestoreRow() { FileName = fileName, BackupName = name, Serial = serialNumber, Size = size, Date = date, Password = password };
        }

        private BackupProgressMonitor _ProgressMonitor;

        /// <summary>
        /// Set from outside the class and may be null. BackupLogEvents checks it before loading log
        /// lists into it.
        /// </summary>
        internal LogsViewModel LogsViewModel;

        BackupPasswordManager _PasswordManager;

        /// <summary>
        /// The password manager and collections are created before InitData runs, so nothing done
        /// during initialisation meets a null DataSource, list or manager.
        /// </summary>
        public BackupViewModel(CtrlViewModel vm) : base(vm)
        {
            BackupPeriodicIsCollapsed = false;
            BackupCreateIsCollapsed = false;
            BackupRestoreIsCollapsed = false;
            IsCollapsed = true;
            Title = Keys.Ctrl.Backup.Title;
            CmdText = Keys.Ctrl.Backup.CmdSend;
            CmdParameter = "TestBackup";

            IBackupPasswordArchive passwordArchive = new BackupPasswordArchive(
                BackupPasswordHelper.WriteBackupPasswords,
                BackupPasswordHelper.ReadBackupPasswords,""
                );

            _PasswordManager = new BackupPasswordManager(passwordArchive);

            RestoreSourceList = new Dictionary<int, string>();
            DataSource = new AsyncObservableCollection<RestoreRow>();

            // The planned backup time defaults to the moment the panel is built.
            // CommandBackupStartPlanned sends it split into a date part and a time part.
            DayTime = System.DateTime.Now;

            // SchedulerList keys are looked up with the ScheduledType value reported in the
            // estimation reply. Key 0 also serves as the fallback label and as the value that
            // hides the next scheduled time.
            SchedulerList = new Dictionary<int, string>();
            SchedulerList.Add(0, Keys.Settings.Backup.Scheduler.Off);
            SchedulerList.Add(1, Keys.Settings.Backup.Scheduler.Daily);
            SchedulerList.Add(2, Keys.Settings.Backup.Scheduler.Weekly);
            SchedulerList.Add(3, Keys.Settings.Backup.Scheduler.Monthly);

            // Both local storages start as not writable, so a download is refused until a prepare
            // reply marks one writable.
            WritableStorage = new Dictionary<int, bool>();
            WritableStorage.Add(0, false);
            WritableStorage.Add(1, false);

            // The monitor gets ProgressMonitorCommand as its action. Start and Stop are driven by
            // ProgressBarMonitoring.
            _ProgressMonitor = new BackupProgressMonitor(ProgressMonitorCommand, 5000);

            InitData();
        }
        /// <summary>
        /// Clears only Password. Other state is set in the constructor or by replies.
        /// </summary>
        protected override void OnInitData()
        {
            Password = string.Empty;
        }

        bool _SdPresent;

        public bool SdPresent
        {
            get { return _SdPresent; }
            set
            {
                if (_SdPresent == value)
                {
                    return;
                }
                _SdPresent = value;
                OnPropertyChanged("SdPresent");
            }
        }

        bool _UsbPresent;

        public bool UsbPresent
        {
            get { return _UsbPresent; }
            set
            {
                if (_UsbPresent == value)
                {
                    return;
                }
                _UsbPresent = value;
                OnPropertyChanged("UsbPresent");
            }
        }

        string _BackupStatus;

        public string BackupStatus
        {
            get { return _BackupStatus; }
            set
            {
                if (string.Equals(_BackupStatus, value))
                    return;

                _BackupStatus = value;
                OnPropertyChanged(nameof(BackupStatus));
            }
        }

        string _NextPlannedBackup;

        public string NextPlannedBackup
        {
            get { return _NextPlannedBackup; }
            set
            {
                if (string.Equals(_NextPlannedBackup, value))
                    return;

                _NextPlannedBackup = value;
                OnPropertyChanged(nameof(NextPlannedBackup));
            }
        }

        bool _CreateBackupEnable;

        public bool CreateBackupEnable
        {
            get { return _CreateBackupEnable; }
            set
            {
                if (_CreateBackupEnable == value)
                {
                    return;
                }
                _CreateBackupEnable = value;
                OnPropertyChanged("CreateBackupEnable");
            }
        }
        /// <summary>
        /// Stays collapsed until the first status event runs SystemEvents, which always sets it
        /// visible.
        /// </summary>
        Visibility _StorageVisibility = Visibility.Collapsed;

        public Visibility StorageVisibility
        {
            get { return _StorageVisibility; }
            set
            {
                if (_StorageVisibility == value)
                {
                    return;
                }
                _StorageVisibility = value;
                OnPropertyChanged("StorageVisibility");
            }
        }

        DateTime _DayTime;

        public DateTime DayTime
        {
            get { return _DayTime; }
            set
            {
                if (DateTime.Equals(_DayTime, value))
                {
                    return;
                }
                _DayTime = value;
                OnPropertyChanged("DayTime");
            }
        }

        bool _ServerPresent;

        public bool ServerPresent
        {
            get { return _ServerPresent; }
            set
            {
                if (_ServerPresent == value)
                {
                    return;
                }
                _ServerPresent = value;
                OnPropertyChanged("ServerPresent");
            }
        }

        IDictionary<int, string> _StorageList;

        public IDictionary<int, string> StorageList
        {
            get { return _StorageList; }
            set
            {
                if (Equals(_StorageList, value))
                {
                    return;
                }
                _StorageList = value;
                OnPropertyChanged("StorageList");
            }
        }
        Visibility _LocalFileSelectionVisibility;

        /// <summary>
        /// RemoteFileSelectionVisibility is derived from this property, so its change is raised
        /// here as well.
        /// </summary>
        public Visibility LocalFileSelectionVisibility
        {
            get { return _LocalFileSelectionVisibility; }
            set
            {
                if (_LocalFileSelectionVisibility == value)
                {
                    return;
                }
                _LocalFileSelectionVisibility = value;
                OnPropertyChanged("RemoteFileSelectionVisibility");
                OnPropertyChanged("LocalFileSelectionVisibility");
            }
        }

        /// <summary>
        /// Exactly one of the two selection areas is visible. Any value other than Visible for the
        /// local one shows the remote one.
        /// </summary>
        public Visibility RemoteFileSelectionVisibility
        {
            get
            {
                return LocalFileSelectionVisibility != Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// -1 means no backup target is chosen. SystemEvents replaces it with the first present SD
        /// or USB storage.
        /// </summary>
        int _storage = -1;

        public int Storage
        {
            get { return _storage; }
            set
            {
                if (_storage != value)
                {
                    _storage = value;
                    OnPropertyChanged("Storage");
                }
            }
        }


        IDictionary<int, string> _RestoreSourceList;

        public IDictionary<int, string> RestoreSourceList
        {
            get { return _RestoreSourceList; }
            set
            {
                if (Equals(_RestoreSourceList, value))
                {
                    return;
                }
                _RestoreSourceList = value;
                OnPropertyChanged("RestoreSourceList");
            }
        }

        int _RestoreSource = -1;

        /// <summary>
        /// A changed selection immediately asks for that source's file list, or opens the PC file
        /// dialog. SystemEvents assigning this property therefore also sends a command.
        /// </summary>
        public int RestoreSource
        {
            get { return _RestoreSource; }
            set
            {
                if (_RestoreSource != value)
                {
                    _RestoreSource = value;
                    OnPropertyChanged("RestoreSource");
                    SendGetRecoveryListCommand(_RestoreSource);
                }
            }
        }

        /// <summary>
        /// Maps the selected restore source to a StorageType by comparing its display text, not its
        /// key, against the localization keys that SystemEvents stored. SD, USB and server each
        /// request a recovery list. PC opens a file dialog. Any other text, such as the "None"
        /// entry, just empties the list. A key missing from RestoreSourceList does nothing beyond
        /// hiding the local selection.
        /// </summary>
        private void SendGetRecoveryListCommand(int sourceKey)
        {
            // Hidden up front so only the PC branch leaves the local file selection visible.
            LocalFileSelectionVisibility = Visibility.Collapsed;
            if (RestoreSourceList.TryGetValue(sourceKey, out string value))
            {
                StorageType selectedSource = StorageType.MicroSd;

                if (value == Keys.Settings.Backup.Scheduler.StorageSd)
                {
                    selectedSource = StorageType.MicroSd;
                }
                else if (value == Keys.Settings.Backup.Scheduler.StorageUsb)
                {
                    selectedSource = StorageType.Usb;
                }
                else if (value == Keys.Settings.Backup.Scheduler.StorageServer)
                {
                    selectedSource = StorageType.Remote;
                }
                else if (value == Keys.Settings.Backup.Scheduler.StoragePc)
                {
                    // No request is sent for PC files. The row is built locally from the chosen
                    // file and becomes CurrentSource directly, bypassing DataSource.
                    LocalFileSelectionVisibility = Visibility.Visible;
                    OpenBackupFileSelection();
                    return;
                }
                else
                {
                    // Clears the grid so rows from the previous source are not shown under an
                    // unrelated selection.
                    DataSource.Clear();
                    return;
                }

                CommandBackupGetRecoveryList(selectedSource);
            }
        }

        /// <summary>
        /// Lets the user pick a .bck file on the PC and selects it for restore. Cancelling the
        /// dialog yields an empty path and changes nothing. A file whose serial number cannot be
        /// extracted shows an error instead of being selected.
        /// </summary>
        private void OpenBackupFileSelection()
        {
            string filePath = WorkSpace.Dialog.GetFileDialog("bck files (*.bck)|*.bck", "bck");
            if (filePath.IsNotNullOrEmpty())
            {
                System.IO.FileInfo fileinfo = new System.IO.FileInfo(filePath);

                // Builds the same message-body shape the controller returns, with the full local
                // path as file name, the file length and the creation time as local epoch, so
                // GetRecoverBackupRow works on it unchanged.
                var backinInfo = new FENTATIA.Remote.DisasterRecovery.MessageBodies.FileInfo { F = filePath, S = (int)fileinfo.Length, D = fileinfo.CreationTime.ToEpochLocal() };
                RestoreRow row = GetRecoverBackupRow(backinInfo);
                if (row == null)
                {
                    WorkSpace.Dialog.ShowDialogError(Keys.Showdlg.ErrInvalidBackup.Localize());
                    return;
                }
                CurrentSource = row;
            }
        }

        AsyncObservableCollection<RestoreRow> _DataSource;

        public AsyncObservableCollection<RestoreRow> DataSource
        {
            get { return _DataSource; }
            set
            {
                if (Equals(_DataSource, value))
                {
                    return;
                }
                _DataSource = value;
                OnPropertyChanged("DataSource");
            }
        }


        RestoreRow _CurrentSource;

        /// <summary>
        /// Selecting a row copies its archived password into RestorePassword. Clearing the
        /// selection sets that to null, which disables restore start.
        /// </summary>
        public RestoreRow CurrentSource
        {
            get { return _CurrentSource; }
            set
            {
                if (_CurrentSource != value)
                {
                    _CurrentSource = value;
                    OnPropertyChanged("CurrentSource");
                    RestorePassword = _CurrentSource?.Password;
                }
            }
        }

        bool _PasswordIsStrong;
        public bool PasswordIsStrong
        {
            get { return _PasswordIsStrong; }
            set
            {
                if (_PasswordIsStrong == value)
                {
                    return;
                }
                _PasswordIsStrong = value;
                OnPropertyChanged(nameof(PasswordIsStrong));
            }
        }

        bool _PlannedPasswordIsStrong;
        public bool PlannedPasswordIsStrong
        {
            get { return _PlannedPasswordIsStrong; }
            set
            {
                if (_PlannedPasswordIsStrong == value)
                {
                    return;
                }
                _PlannedPasswordIsStrong = value;
                OnPropertyChanged(nameof(BackupStartIsEnabled));
                OnPropertyChanged(nameof(PlannedPasswordIsStrong));
            }
        }

        string _Password;
        public string Password
        {
            get { return _Password; }
            set
            {
                if (string.Equals(_Password, value))
                    return;

                _Password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        string _PlannedBackupPassword;

        public string PlannedBackupPassword
        {
            get { return _PlannedBackupPassword; }
            set
            {
                if (string.Equals(_PlannedBackupPassword, value))
                    return;

                _PlannedBackupPassword = value;
                // Strong means a non-empty value rated Strong by DevExpress's password strength
                // check against PasswordRequiredLength. Anything weaker leaves backup start
                // disabled even when the text is not blank.
                PlannedPasswordIsStrong = !string.IsNullOrEmpty(value) && value.GetPasswordStrength(out _, PasswordExtensions.PasswordRequiredLength) == DevExpress.Xpf.Editors.PasswordStrength.Strong;
                OnPropertyChanged(nameof(_PlannedBackupPasswordIsValid));
                OnPropertyChanged(nameof(BackupStartIsEnabled));
                OnPropertyChanged(nameof(PlannedBackupPassword));
            }
        }

        string _RestorePassword;
        public string RestorePassword
        {
            get { return _RestorePassword; }
            set
            {
                if (string.Equals(_RestorePassword, value))
                    return;

                _RestorePassword = value;
                OnPropertyChanged(nameof(_RestorePasswordIsValid));
                OnPropertyChanged(nameof(RestoreStartIsEnabled));
                OnPropertyChanged(nameof(RestorePassword));
            }
        }

        /// <summary>
        /// Whitespace-only passwords count as missing, just like null or empty ones.
        /// </summary>
        private bool _RestorePasswordIsValid
        {
            get { return !RestorePassword.IsNullOrWhiteSpace(); }
        }

        /// <summary>
        /// Enabled only with a non-blank restore password and no operation running. Both inputs
        /// raise a change for this property when they change.
        /// </summary>
        public bool RestoreStartIsEnabled
        {
            get { return _RestorePasswordIsValid && !BackupInProgress; }
        }

        private bool _PlannedBackupPasswordIsValid
        {
            get { return !PlannedBackupPassword.IsNullOrWhiteSpace(); }
        }

        /// <summary>
        /// Splits seconds into days, hours, minutes and seconds and names each non-zero part, with
        /// a trailing space. The carry tests use a strict greater-than, so exactly 60 stays in the
        /// smaller unit. Example: 3725 gives 62 minutes and 5 seconds, then 1 hour and 2 minutes,
        /// producing "1 hour 2 minutes 5 seconds ". Zero or a negative value produces an empty
        /// string.
        /// </summary>
        private string TimeSuffix(int seconds)
        {
            int days = 0;
            int hours = 0;
            int mins = 0;
            int sec = seconds;
            if (sec > 60)
            {
                mins = (sec / 60);
                sec = (sec % 60);
            }
            if (mins > 60)
            {
                hours = (mins / 60);
                mins = (mins % 60);
            }
            if (hours > 24)
            {
                days = (hours / 24);
                hours = (hours % 24);
            }
            string val = "";
            if (days > 0)
                val += $"{days} {(days == 1 ? "day" : "days")} ";
            if (hours > 0)
                val += $"{hours} {(hours == 1 ? "hour" : "hours")} ";
            if (mins > 0)
                val += $"{mins} {(mins == 1 ? "minute" : "minutes")} ";
            if (sec > 0)
                val += $"{sec} {(sec == 1 ? "second" : "seconds")} ";
            return val;
        }

        IDictionary<int, string> _SchedulerList;

        public IDictionary<int, string> SchedulerList
        {
            get { return _SchedulerList; }
            set
            {
                if (Equals(_SchedulerList, value))
                {
                    return;
                }
                _SchedulerList = value;
                OnPropertyChanged("SchedulerTypeLabel");
                OnPropertyChanged("SchedulerList");
            }
        }

        int _SchedulerType;

        public int SchedulerType
        {
            get { return _SchedulerType; }
            set
            {
                if (_SchedulerType == value)
                {
                    return;
                }
                _SchedulerType = value;
                OnPropertyChanged("SchedulerTypeLabel");
                OnPropertyChanged("NextScheduledTimeVisibility");
                OnPropertyChanged("SchedulerType");
            }
        }

        /// <summary>
        /// An unknown scheduler type shows the label for key 0 instead of throwing.
        /// </summary>
        public string SchedulerTypeLabel
        {
            get
            {
                return SchedulerList.ContainsKey(SchedulerType) ?
                SchedulerList[SchedulerType] : SchedulerList[0];
            }
        }

        string _NextScheduledTime;

        public string NextScheduledTime
        {
            get { return _NextScheduledTime; }
            set
            {
                if (string.Equals(_NextScheduledTime, value))
                    return;

                _NextScheduledTime = value;
                OnPropertyChanged(nameof(NextScheduledTime));
            }
        }

        /// <summary>
        /// Type 0 hides the next scheduled time. Any other type shows it.
        /// </summary>
        public Visibility NextScheduledTimeVisibility
        {
            get { return SchedulerType != 0 ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Turns the reported running operation into a status text. The status is blanked first, so
        /// an enum value not listed here leaves it empty.
        /// </summary>
        private void SetProgressMessage(DisasterRecoveryOperationRunningEvent.OperationRunningEnum op)
        {
            // The previous text must be read before it is cleared: a None that follows a restore
            // shows the rebooting message instead of idle.
            string oldValue = BackupStatus;
            BackupStatus = string.Empty;
            switch (op)
            {
                case DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None:
                    if (oldValue == Keys.Ctrl.Backup.Planned.StatusRestoreInProgress)
                        BackupStatus = Keys.Ctrl.Backup.Planned.Rebooting;
                    else
                    {
                        BackupStatus = Keys.Ctrl.Backup.Planned.StatusIdle;
                    }
                    break;
                case DisasterRecoveryOperationRunningEvent.OperationRunningEnum.Backup:
                    BackupStatus = Keys.Ctrl.Backup.Planned.StatusBackupInProgress;
                    break;
                case DisasterRecoveryOperationRunningEvent.OperationRunningEnum.FastBackup:
                    BackupStatus = Keys.Ctrl.Backup.Planned.StatusBackupFastInProgress;
                    break;
                case DisasterRecoveryOperationRunningEvent.OperationRunningEnum.Restore:
                    BackupStatus = Keys.Ctrl.Backup.Planned.StatusRestoreInProgress;
                    break;
            }


        }

        bool _BackupInProgress;

        /// <summary>
        /// Busy flag shared by every start command and reply handler. Its setter also refreshes
        /// both start buttons and the progress bar visibility that depend on it.
        /// </summary>
        protected bool BackupInProgress
        {
            get { return _BackupInProgress; }
            set
            {
                if (_BackupInProgress == value)
                    return;

                _BackupInProgress = value;
                OnPropertyChanged(nameof(RestoreStartIsEnabled));
                OnPropertyChanged(nameof(BackupStartIsEnabled));
                OnPropertyChanged(nameof(BackupProgressVisibilty));
                OnPropertyChanged(nameof(BackupInProgress));
            }
        }

        /// <summary>
        /// Backup start needs a non-blank planned password that is also rated strong, and no
        /// operation running.
        /// </summary>
        public bool BackupStartIsEnabled
        {
            get { return (_PlannedBackupPasswordIsValid && PlannedPasswordIsStrong) && !BackupInProgress; }
        }

        string _BackupNowInfo;

        public string BackupNowInfo
        {
            get { return _BackupNowInfo; }
            set
            {
                if (string.Equals(_BackupNowInfo, value))
                    return;

                _BackupNowInfo = value;
                OnPropertyChanged(nameof(BackupNowInfo));
            }
        }

        string _BackupFastInfo;

        public string BackupFastInfo
        {
            get { return _BackupFastInfo; }
            set
            {
                if (string.Equals(_BackupFastInfo, value))
                    return;

                _BackupFastInfo = value;
                OnPropertyChanged(nameof(BackupFastInfo));
            }
        }

        public Visibility BackupProgressVisibilty
        {
            get
            {
                return BackupInProgress ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        int _BackupBarProgress;

        public int BackupBarProgress
        {
            get { return _BackupBarProgress; }
            set
            {
                if (_BackupBarProgress == value)
                {
                    return;
                }
                _BackupBarProgress = value;
                OnPropertyChanged("BackupBarProgress");
            }
        }

        string _BackupBarMsg = "";

        public string BackupBarMsg
        {
            get { return _BackupBarMsg; }
            set
            {
                if (string.Equals(_BackupBarMsg, value))
                    return;

                _BackupBarMsg = value;
                OnPropertyChanged(nameof(BackupBarMsg));
            }
        }

        /// <summary>
        /// The bar message is cleared on every restore reply. An error dialog appears only when the
        /// reply reports failure, with separate texts for server and local restores.
        /// </summary>
        private void CheckRestoreFeedback(bool feedbackOk, bool isServer)
        {
            BackupBarMsg = "";
            if (!feedbackOk)
            {
                if (isServer)
                    ShowRestoreErrorDialog(Keys.Ctrl.Backup.Restore.RestoreServerFailed);
                else
                    ShowRestoreErrorDialog(Keys.Ctrl.Backup.Restore.RestoreFailed);
            }
        }

        private void SavePasswordOnPc(string serialNumber, DateTime time, string password)
        {
            _PasswordManager.SavePassword(serialNumber, time, password);
        }

        /// <summary>
        /// The clipboard text holds only the separator and panel title, with no backup data.
        /// </summary>
        protected override string OnGetClipBoardTxt()
        {
            string clipboard = string.Concat(Separator + Title + Environment.NewLine,
                                   Separator);

            return clipboard;
        }

        /// <summary>
        /// Stores the planned backup password in the PC archive under the controller serial and the
        /// current time. Nothing is saved if either the serial or the password is empty.
        /// </summary>
        internal void SavePlannedPassword()
        {
            string serialNumber = GetSerialNumber();
            if (serialNumber.IsNullOrEmpty())
            {
                return;
            }

            string password = PlannedBackupPassword;
            if (password.IsNullOrEmpty())
            {
                return;
            }

            DateTime time = DateTime.Now;
            SavePasswordOnPc(serialNumber, time, password);
        }

        /// <summary>
        /// Empty when no controller view model or About data is available. SavePlannedPassword
        /// treats that as "do not save".
        /// </summary>
        private string GetSerialNumber()
        {
            if (CtrlVm?.About == null  )
            {
                return string.Empty;
            }

            return CtrlVm.About.CtrlSn;
        }

        /// <summary>
        /// A dialog closed without a choice returns null and counts as a refusal, as does Cancel.
        /// </summary>
        internal bool AskConfirmBeforeDoRestore()
        {
            bool? res = WorkSpace.Dialog.ShowDialogWarning(Keys.Ctrl.Backup.Restore.AskConfirm, 
                DialogChoices.OkCancel);
            return res.HasValue && res.Value;
        }

        internal void ShowRestoreErrorDialog(string errmsg)
        {
            WorkSpace.Dialog.ShowDialogError(errmsg);
        }

        /// <summary>
        /// Single switch for busy state and polling. Reply handlers call it repeatedly, which is
        /// why StartProgressMonitorTimer checks IsRunning first.
        /// </summary>
        public void ProgressBarMonitoring(bool run)
        {
            if (run)
            {
                BackupInProgress = true;
                StartProgressMonitorTimer();
            }
            else
            {
                BackupInProgress = false;
                StopProgressMonitorTimer();
            }
        }


        public void StartProgressMonitorTimer()
        {
            if (!_ProgressMonitor.IsRunning)
            {
                _ProgressMonitor.Start();
            }
        }

        public void StopProgressMonitorTimer()
        {
            _ProgressMonitor.Stop();
        }


        /// <summary>
        /// Polls the running operation and the run log. Their replies come back through
        /// OnStatusEvent, where BackupRunningEvents and BackupLogEvents update status and progress.
        /// </summary>
        private void ProgressMonitorCommand()
        {
            CommandBackupGetRunningOperation();
            CommandBackupGetBackupLogsRun();
        }


        /// <summary>
        /// The initial read asks for the password, the estimate and the running operation, then
        /// repeats the current restore source's list request. With the PC source selected, this
        /// reopens the file dialog.
        /// </summary>
        protected override void OnCommandGet()
        {
            CommandBackupGetPassword();
            CommandBackupGetNextBackupEstimation();
            CommandBackupGetRunningOperation();
            SendGetRecoveryListCommand(_RestoreSource);
        }

        /// <summary>
        /// Sends nothing. Writes happen only through the explicit Command methods.
        /// </summary>
        protected override void OnCommandSet()
        {
        }

        public void CommandBackupGetPassword()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryGetPasswordCommandMsg();
            SendGetDataCmd(jsonCmd, true);
        }

        /// <summary>
        /// Sends the current Password field as it stands, whether it was typed or filled by a
        /// password reply.
        /// </summary>
        public void CommandBackupSetPassword()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoverySetPasswordCommandMsg(Password);
            SendSetDataCmd(jsonCmd);
        }

        /// <summary>
        /// Starts a restore of the selected row. It does nothing without a valid restore password
        /// or while busy. CurrentSource must be set, since its FileName is read without a check.
        /// BackupInProgress is set before sending and cleared by the restore, execute or abort
        /// reply handlers.
        /// </summary>
        public void CommandRestoreStart()
        {
            if (!_RestorePasswordIsValid)
            {
                return;
            }

            if (BackupInProgress)
            {
                return;
            }
            BackupBarProgress = 0;

            BackupInProgress = true;

            // Restore source key 2 flags the request as a server restore. The storage argument is
            // still taken from Storage, the backup target selection.
            bool restoreFromServer = RestoreSource == 2;
            string decPassword = RestorePassword;
            string filename = CurrentSource.FileName;
            IMessage jsonCmd = DisFactory.DisasterRecoveryRestoreExecuteCommandMsg((StorageType)Storage, filename, decPassword, restoreFromServer);
            SendSetDataCmd(jsonCmd);
        }

        /// <summary>
        /// Restores a PC file that is expected to already be on the device. The path is the bare
        /// file name of the selected local file under a mount directory chosen from Storage: 0
        /// gives the SD directory, and any other value gives the USB one. Example: Storage 1 and
        /// C:\b\x.bck produce /mnt/usb/x.bck.
        /// </summary>
        public void CommandRestoreLocalStart()
        {
            if (!_RestorePasswordIsValid)
            {
                return;
            }

            if (BackupInProgress)
            {
                return;
            }

            int storage = Storage;

            BackupInProgress = true;

            BackupBarProgress = 0;

            string path;
            if (storage == 0) path = "/mnt/sd/"; else path = "/mnt/usb/";

            string decPassword = RestorePassword;
            string filename = path + System.IO.Path.GetFileName(CurrentSource.FileName);
            IMessage jsonCmd = DisFactory.DisasterRecoveryRestoreExecuteCommandMsg((StorageType)Storage, filename, decPassword, false);
            SendSetDataCmd(jsonCmd);


        }

        /// <summary>
        /// Starts an immediate background backup to Storage. Only a non-blank password is checked
        /// here; the strength requirement is enforced through BackupStartIsEnabled in the binding.
        /// </summary>
        public void CommandBackupStartBackground()
        {
            if (!_PlannedBackupPasswordIsValid)
            {
                return;
            }

            if (BackupInProgress)
            {
                return;
            }
            BackupBarProgress = 0;

            BackupInProgress = true;

            // The cast works because Storage values come from the keys SystemEvents built as
            // (int)StorageType.
            IMessage jsonCmd = DisFactory.DisasterRecoveryBackupExecuteCommandMsg((StorageType)Storage, PlannedBackupPassword);
            SendSetDataCmd(jsonCmd);
        }

        public void CommandBackupStartFast()
        {
            if (!_PlannedBackupPasswordIsValid)
            {
                return;
            }

            if (BackupInProgress)
            {
                return;
            }
            BackupBarProgress = 0;

            BackupInProgress = true;

            IMessage jsonCmd = DisFactory.DisasterRecoveryBackupFastExecuteCommandMsg((StorageType)Storage, PlannedBackupPassword);
            SendSetDataCmd(jsonCmd);
        }

        public void CommandBackupStartPlanned()
        {
            if (!_PlannedBackupPasswordIsValid)
            {
                return;
            }

            if (BackupInProgress)
            {
                return;
            }
            BackupBarProgress = 0;

            BackupInProgress = true;

            // The planned time is sent as separate invariant-pattern strings, for example 14:30:00
            // for half past two in the afternoon.
            string scheduledDate = DayTime.ToString("yyyy-MM-dd");
            string scheduledTime = DayTime.ToString("HH:mm:ss");

            IMessage jsonCmd = DisFactory.DisasterRecoveryBackupPlannedExecuteCommandMsg((StorageType)Storage, scheduledDate, scheduledTime, PlannedBackupPassword);
            SendSetDataCmd(jsonCmd);
        }

        public void CommandBackupGetNextBackupEstimation()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryGetBackupEstimationCommandMsg();
            SendGetDataCmd(jsonCmd, false);
        }

        public void CommandBackupGetRunningOperation()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryGetOperationRunningCommandMsg();
            SendGetDataCmd(jsonCmd, false);
        }

        public void CommandBackupGetBackupLogsRun()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryGetBackupLogRunCommandMsg();
            SendGetDataCmd(jsonCmd, false);
        }

        public void CommandBackupGetRecoveryList(StorageType storageType)
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryGetRecoveryListCommandMsg(storageType);
            SendGetDataCmd(jsonCmd, true);
        }

        public void CommandBackupAbort()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryBackupAbortCommandMsg();
            SendSetDataCmd(jsonCmd);
        }

        /// <summary>
        /// Asks the controller to make Storage writable. The reply is handled by
        /// BackupPrepareEvents, which updates WritableStorage and completes tcs.
        /// </summary>
        public void CommandBackupSetStorageWritable()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryPrepareStorageSpaceCommandMsg(Storage, true);
            SendSetDataCmd(jsonCmd);
        }
        public void CommandBackupSetStorageReadonly()
        {
            IMessage jsonCmd = DisFactory.DisasterRecoveryPrepareStorageSpaceCommandMsg(Storage, false);
            SendSetDataCmd(jsonCmd);
        }

        /// <summary>
        /// Copies the selected PC backup file to the device's SD or USB storage over SFTP and
        /// returns whether the copy succeeded. The preconditions are a valid restore password, no
        /// operation running, Storage 0 or 1, and that storage marked writable by an earlier
        /// prepare reply. The call blocks until SendFileToRemoteDevice returns.
        /// </summary>
        public bool CommandBackupDownloadFile()
        {
            if (!_RestorePasswordIsValid)
            {
                return false;
            }

            if (BackupInProgress)
            {
                return false;
            }

            // Only the two local storages can receive a file. A server or unset target returns
            // false before any state changes.
            if (Storage != 0 && Storage != 1) return false;

            if (WritableStorage[Storage] == false) return false;

            BackupBarProgress = 0;
            BackupInProgress = true;

            string sourceServerPath = "";
            string destPath = "";
            string localPath = CurrentSource.FileName;
            if (string.Empty == localPath)
                return false;

            string selection_ip_address = CtrlManager.ControllerIpAddress;
            sourceServerPath = localPath;
            long freespace = 0;
            if (Storage == 1)
            {
                destPath = "/usb";
                // The available space reported in resources is multiplied by 1024 before being
                // compared with the file length in bytes. For example, 1000 becomes 1,024,000
                // bytes, which rejects a 2,000,000-byte file.
                freespace = (long)CtrlVm.Resources.UsbAvailable * 1024;
            }
            else
            {
                destPath = "/sd";
                freespace = (long)CtrlVm.Resources.SdAvailable * 1024;
            }

            var fileinfo = new System.IO.FileInfo(localPath);
            long size = fileinfo.Length;

            bool result = false;
            // Equal space is also rejected. The busy flag is cleared here because it was already
            // set above.
            if (freespace <= size)
            {
                WorkSpace.Dialog.ShowDialogWarning(Keys.Showdlg.WarnNoSpace.Localize());
                BackupInProgress = false;
                return false;
            }

            string sourcepath = sourceServerPath;
            string filename = System.IO.Path.GetFileName(sourceServerPath);
            string destinationpath = string.Format(destPath + "/{0}", filename);

            string ip = selection_ip_address;
            string username = "diskuser";
            string keystring = System.IO.File.ReadAllText(FwUpgradeHelper.GetKeyPath());
            int port = 52326;
            SourceFileLength = new System.IO.FileInfo(sourcepath).Length;
            // Reset so the first progress callback of this transfer always registers a percentage.
            _lastPerc = -1;

            NLog.LogManager.GetCurrentClassLogger().AddInfo("Tranferring file... ", "Download");
            result = UwpSftpClientHelper.SendFileToRemoteDevice(sourcepath, destinationpath, ip, port, username, keystring, out string errmsg,
                                                                fcb => SftpFwUpgradeProgressCallback(fcb));
            NLog.LogManager.GetCurrentClassLogger().AddInfo("Transferring file result=" + errmsg, "Download");

            if (result == false)
            {
                NLog.LogManager.GetCurrentClassLogger().AddError(string.Format(Keys.Logger.Errors.lgrErrTransFile, errmsg), "Download");
                BackupInProgress = false;
                ProgressBarMonitoring(false);
                return false;
            }

            // Success and failure both end by clearing the busy flag and stopping the monitor.
            BackupInProgress = false;
            ProgressBarMonitoring(false);
            NLog.LogManager.GetCurrentClassLogger().AddInfo("Transferring successed!", "Download");
            return true;
        }

        int _lastPerc;

        private void SftpFwUpgradeProgressCallback(UInt64 uploadedBytes)
        {
            if (SourceFileLength > 0)
            {
                int cfac = 100;
                int progressPerc = (int)((double)uploadedBytes / (SourceFileLength) * cfac);

                if (_lastPerc == progressPerc)
                {
                    return;
                }

                _lastPerc = progressPerc;
            }
        }

        /// <summary>
        /// Entry point for controller data. Every group handler is run, and the result decides the
        /// EnableSettings call.
        /// </summary>
        protected override void OnStatusEvent(CtrlData d)
        {
            bool ret = false;
            // The single | operator is used instead of ||, so every handler runs even after one
            // returns true. With ||, later groups in the same CtrlData would be skipped and their
            // pending states would not be consumed.
            if ((false)
                | SystemEvents(d)
            | BackupEstigalroTiavents(d.BackupEstimation)
            | BackupExecuteEvents(d.BackupExecute)
            | BackupLogEvents(d.BackupLog) | BackupPasswEvents(d.BackupPassw)
            | BackupRunningEvents(d.BackupRunning) | BackupListEvents(d.BackupList)
            | BackupRestoreEvents(d.BackupRestore) | BackupPrepareEvents(d.BackupPrepare)
            | BackupAbortEvents(d.BackupAbort))
            {
                ret = true;
            }

            // Settings are disabled when any handler reports received data, and enabled when none
            // does.
            if (ret == true)
            {
                EnableSettings(false);
            }
            else
            {
                EnableSettings(true);
            }
        }

        /// <summary>
        /// Refreshes SD, USB and server presence, then rebuilds both storage lists on every status
        /// event, even without new system data. Backup targets are only SD and USB. Restore sources
        /// add a "None" entry at -1, the server when present, and the PC under the StorageType.None
        /// key. Only system data counts as received.
        /// </summary>
        private bool SystemEvents(CtrlData d)
        {
            if (d.System.DataReceived)
            {
                SdPresent = d.System.Sd;
                UsbPresent = d.System.Usb;
            }
            if (d.RemoteServer.ReceivedPassword)
            {
                ServerPresent = d.RemoteServer.RemoteServer != FENTATIA.Remote.DisasterRecovery.MessageBodies.MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType.None;
            }

            Dictionary<int, string> dosStoragelist = new Dictionary<int, string>();
            Dictionary<int, string> localStoragelist = new Dictionary<int, string>();
            localStoragelist.Add(-1, "None");
            if (SdPresent)
            {
                dosStoragelist.Add((int)StorageType.MicroSd, Keys.Settings.Backup.Scheduler.StorageSd);
                localStoragelist.Add((int)StorageType.MicroSd, Keys.Settings.Backup.Scheduler.StorageSd);
            }
            if (UsbPresent)
            {
                dosStoragelist.Add((int)StorageType.Usb, Keys.Settings.Backup.Scheduler.StorageUsb);
                localStoragelist.Add((int)StorageType.Usb, Keys.Settings.Backup.Scheduler.StorageUsb);
            }
            if (ServerPresent)
            {
                localStoragelist.Add((int)StorageType.Remote, Keys.Settings.Backup.Scheduler.StorageServer);
            }

            localStoragelist.Add((int)StorageType.None, Keys.Settings.Backup.Scheduler.StoragePc);
            StorageVisibility = Visibility.Visible;
      
            // Backup creation is enabled only when at least one local storage is present.
            CreateBackupEnable = dosStoragelist.Any();

            // A target that is no longer present is replaced by the first present one. With no
            // storage at all, the stale value is kept.
            if (!dosStoragelist.ContainsKey(Storage) && CreateBackupEnable)
            {
                Storage = dosStoragelist.FirstOrDefault().Key;
            }
            StorageList = dosStoragelist;



            // A fresh dictionary is assigned each time, so the reference-equality check in the
            // setter never matches and bindings are refreshed on every status event.
            RestoreSourceList = localStoragelist.ToDictionary(
                k => k.Key,
                v => v.Value
                );
            // Switching the restore source here goes through the RestoreSource setter and
            // therefore sends a list request or opens the PC dialog.
            if (!RestoreSourceList.ContainsKey(RestoreSource) && CreateBackupEnable)
            {
                RestoreSource = RestoreSourceList.FirstOrDefault().Key;
            }
            return d.System.DataReceived;
        }

        /// <summary>
        /// The Result of an execute reply is read as "operation running". True starts progress
        /// polling and false stops it.
        /// </summary>
        private bool BackupExecuteEvents(CtrlDataGroupBackupExecute d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }

            bool inProgress = d.Result;
            BackupInProgress = inProgress;
            ProgressBarMonitoring(inProgress);
            return d.DataReceived;
        }

        /// <summary>
        /// Loads the full log and the run log into LogsViewModel when present. It uses the first
        /// run-log entry to drive the progress bar and its message.
        /// </summary>
        private bool BackupLogEvents(CtrlDataGroupBackupLog d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }

            if (d.Result && LogsViewModel != null)
            {
                LogsViewModel.LoadData(d.LogList);
            }

            if (d.ResultRun)
            {
                if (LogsViewModel != null)
                {
                    LogsViewModel.LoadDataRun(d.LogListRun);
                }

                // Only the first run entry is read. Its P text must parse as an integer, or
                // int.Parse throws.
                LogInfo log = d.LogListRun.FirstOrDefault();
                if (log != null)
                {
                    BackupBarProgress = int.Parse(log.P);
                    // Each run-log entry keeps polling active. The guard in
                    // StartProgressMonitorTimer prevents restarts.
                    ProgressBarMonitoring(true);
                    LogStatus logState = log.GetStatus();
                    // Only running (started) and abort entries carry a message worth showing on the bar; other
                    // states clear it.
                    if (logState == LogStatus.Running || logState == LogStatus.Abort)
                    {
                        BackupBarMsg = log.E;
                    }
                    else
                    {
                        BackupBarMsg = String.Empty;
                    }

                }
                else
                {
                    // non e' detto che ogni backup termini con "E", in questo caso si deve chiudere comunque il backup
                    Task.Delay(5000).ContinueWith(f =>
                    {
                        // Called from the continuation of the five-second delay that follows a
                        // run-log reply with no entries.
                        ProgressBarMonitoring(false);
                    });
                }
            }

            return d.DataReceived;

        }

        /// <summary>
        /// Stores the password the controller reports and also archives it on the PC under the
        /// serial number from the same reply, using the current time.
        /// </summary>
        private bool BackupPasswEvents(CtrlDataGroupBackupPassword d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }
            {
                Password = d.Password;

                string serialNumber = d.SerialNumber;
                SavePasswordOnPc(serialNumber, DateTime.Now, Password);
            }

            return d.DataReceived;
        }

        /// <summary>
        /// The status text is updated only when the reply reports success.
        /// </summary>
        private bool BackupRunningEvents(CtrlDataGroupBackupRunning d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }

            if (d.DataReceived && d.Result)
            {
                SetProgressMessage(d.Operation);
            }
            return d.DataReceived;
        }

        /// <summary>
        /// A successful list reply replaces the restore grid. A failed one keeps the previous rows.
        /// </summary>
        private bool BackupListEvents(CtrlDataGroupBackupList d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }
            if (d.DataReceived && d.Result)
            {
                UpdateRestoreSource(d.RecoveryListMap);
            }
            return d.DataReceived;
        }

        /// <summary>
        /// Result serves two purposes: false triggers the error dialog, if data was received, and
        /// it also sets the busy flag and stops progress polling.
        /// </summary>
        private bool BackupRestoreEvents(CtrlDataGroupBackupRestore d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }
            if (d.DataReceived)
            {
                CheckRestoreFeedback(d.Result, d.RestoreFromServer);
            }
            bool restoreInProgress = d.Result;
            BackupInProgress = restoreInProgress;
            ProgressBarMonitoring(restoreInProgress);
            return d.DataReceived;
        }

        /// <summary>
        /// Both writable flags are reset first, then only the device named in the reply is set,
        /// from IsDeviceWritable and Result together. At most one local storage is therefore
        /// writable at a time.
        /// </summary>
        private bool BackupPrepareEvents(CtrlDataGroupBackupPrepare d)
        {
            if (CheckReceivedState(d) == false) return false;

            if (d.DataReceived)
            {
                {
                    WritableStorage[0] = false;
                    WritableStorage[1] = false;

                    if (d.WritableDevice == (int)StorageType.MicroSd)
                    {
                        WritableStorage[(int)StorageType.MicroSd] = d.IsDeviceWritable && d.Result;
                    }
                    if (d.WritableDevice == (int)StorageType.Usb)
                    {
                        WritableStorage[(int)StorageType.Usb] = d.IsDeviceWritable && d.Result;
                    }
                }
                // Completes any waiter after the flags are updated, so code awaiting tcs reads the
                // new WritableStorage values.
                if (tcs != null) tcs.TrySetResult(true);
            }
            return d.DataReceived;
        }

        /// <summary>
        /// Any received abort reply ends the busy state and polling, whatever its result.
        /// </summary>
        private bool BackupAbortEvents(CtrlDataGroupBackupAbort d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }

            if (d.DataReceived)
            {
                BackupInProgress = false;
                ProgressBarMonitoring(false);
            }
            return d.DataReceived;
        }

        /// <summary>
        /// Fills the next planned backup, the duration and size estimates and the schedule. Both
        /// times are multiplied by 60 before TimeSuffix, which counts seconds, and both sizes by
        /// 1024 before formatting. Example: a background time of 90 gives 5400 seconds, shown as "1
        /// hour 30 minutes ".
        /// </summary>
        private bool BackupEstigalroTiavents(CtrlDataGroupBackupEstimation d)
        {
            if (!CheckReceivedState(d))
            {
                return false;
            }

            if (d.DataReceived)
            {
                // Two empty parts join into a single space, which the whitespace test below turns
                // into the "no planned backup" text.
                NextPlannedBackup = d.NextPlannedDate + " " + d.NextPlannedTime;
                if (string.IsNullOrWhiteSpace(NextPlannedBackup))
                {
                    NextPlannedBackup = Keys.Ctrl.Backup.Planned.NoPlannedBackup;
                }

                string bckgTime = TimeSuffix(d.BackgroudTime * 60);
                string bckgSize = ByteSizeSuffixHelper.SizeSuffix((ulong)d.BackgroudSize * 1024, 1);
                BackupNowInfo = bckgTime + " " + bckgSize;

                string fastBackupTime = TimeSuffix(d.FastTime * 60);
                string fastBackupSx = ByteSizeSuffixHelper.SizeSuffix((ulong)d.FastSize * 1024, 1);
                BackupFastInfo = fastBackupTime + " " + fastBackupSx;

                NextScheduledTime = string.Empty;
                // The next scheduled time is cleared first and refilled only for a non-zero
                // schedule type.
                SchedulerType = d.ScheduledType;
                if (SchedulerType != 0)
                {
                    // The scheduled time arrives as a UTC epoch value and is shown in local time.
                    DateTime scheduledTime = d.ScheduledNextUtc.EpochToLocalTime();
                    NextScheduledTime = scheduledTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            return d.DataReceived;
        }

        /// <summary>
        /// Consumes one pending reply on a data group and reports whether it carries data to
        /// process. A cancelled get or set is reset to STANDBY, re-enables settings and returns
        /// false; a cancelled get returns before the set state is even examined. A get or set
        /// waiting to be interpreted is reset to STANDBY and returns true. A second call on the
        /// same group therefore returns false.
        /// </summary>
        private bool CheckReceivedState(CtrlDataGroup dg)
        {
            //Remote Command Resolution: cancelled
            if (dg.StateGet == CtrlRquestEnum.CANCEL_REASON)
            {
                dg.StateGet = CtrlRquestEnum.STANDBY;
                EnableSettings(true);
                return false;
            }
            if (dg.StateSet == CtrlRquestEnum.CANCEL_REASON)
            {
                dg.StateSet = CtrlRquestEnum.STANDBY;
                EnableSettings(true);
                return false;
            }

            //Remote Command Resoulation: Success
            bool commResulotionDataRecv = false;
            // Both states are checked and reset, so a group with both a get and a set pending is
            // consumed in one call.
            if (dg.StateGet == CtrlRquestEnum.TO_INTERPRETATE)
            {
                dg.StateGet = CtrlRquestEnum.STANDBY;
                commResulotionDataRecv = true;
            }
            if (dg.StateSet == CtrlRquestEnum.TO_INTERPRETATE)
            {
                dg.StateSet = CtrlRquestEnum.STANDBY;
                commResulotionDataRecv = true;
            }

            return commResulotionDataRecv;
        }
    }
}
