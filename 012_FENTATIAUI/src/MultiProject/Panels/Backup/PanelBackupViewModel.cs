/*
 * Backs a backup-settings panel. The constructor fills option dictionaries keyed by integer codes.
 * The base class's reload, copy, change-check and save hooks move ten values (remote server,
 * connection fields, schedule and storage) between this view model and either a DataRecovery
 * record or another panel of the same type. Setters notify bindings only when a value actually
 * changes. RemoteServer, Scheduler, Storage and PswIsVisible feed UpdateVisibility, which derives
 * section visibility, the message text and the allowed storage choices. Bulk loads suspend that
 * recompute through _disableUpdate and run it once at the end.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Backup
{
    public class PanelBackupViewModel : PanelBaseViewModel
    {
        /// <summary>
        /// Option dictionaries are built here, but the visibility properties keep their field
        /// defaults until a reload, a copy or a relevant setter runs UpdateVisibility.
        /// </summary>
        public PanelBackupViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
        {
            _vm = vm;

            // Keys 0 to 3 are the codes stored in RemoteServer; UpdateVisibility treats 1, 2 and 3
            // as remote modes and any other code as off.
            RemoteServerList = new Dictionary<int, string>();
            RemoteServerList.Add(0, Keys.Settings.Backup.Remote.Off);
            RemoteServerList.Add(1, Keys.Settings.Backup.Remote.Ftp);
            RemoteServerList.Add(2, Keys.Settings.Backup.Remote.SftpPassword);
            RemoteServerList.Add(3, Keys.Settings.Backup.Remote.SftpPreSharedKey);

            SchedulerList = new Dictionary<int, string>();
            // Codes 0 to 3 are the values of Scheduler that UpdateVisibility switches on.
            SchedulerList.Add(0, Keys.Settings.Backup.Scheduler.Off);
            SchedulerList.Add(1, Keys.Settings.Backup.Scheduler.Daily);
            SchedulerList.Add(2, Keys.Settings.Backup.Scheduler.Weekly);
            SchedulerList.Add(3, Keys.Settings.Backup.Scheduler.Monthly);

            DayOfWeekList = new Dictionary<int, string>();
            // Monday is code 0 and Sunday code 6; the code is stored as-is in DayOfWeek.
            DayOfWeekList.Add(0, Keys.Rtc.Day.Monday);
            DayOfWeekList.Add(1, Keys.Rtc.Day.Tuesday);
            DayOfWeekList.Add(2, Keys.Rtc.Day.Wednesday);
            DayOfWeekList.Add(3, Keys.Rtc.Day.Thursday);
            DayOfWeekList.Add(4, Keys.Rtc.Day.Friday);
            DayOfWeekList.Add(5, Keys.Rtc.Day.Saturday);
            DayOfWeekList.Add(6, Keys.Rtc.Day.Sunday);

            DayOfMonthList = new Dictionary<int, string>();
            // Codes 0 to 30 display the day number plus one, so code 4 shows "5". Code 31 is the
            // separate last-day-of-month entry, giving 32 entries in all.
            for (int i = 0; i <= 30; i++)
            {
                DayOfMonthList.Add(i, (i + 1).ToString());
            }
            DayOfMonthList.Add(31, Keys.Settings.Backup.Scheduler.LastDayOfTheMonth);

            // Initial storage choices. UpdateVisibility replaces this whole dictionary with one
            // keyed 0 = SD and 1 = USB, plus 2 = server only when a remote server is selected.
            StorageList = new Dictionary<int, string>();
            StorageList.Add(0, Keys.Settings.Backup.Scheduler.Off);
            StorageList.Add(1, Keys.Settings.Backup.Scheduler.StorageSd);
            StorageList.Add(2, Keys.Settings.Backup.Scheduler.StorageUsb);

            // The first section starts collapsed and the second starts expanded.
            BackupIsCollapsed = true;
            Backup2IsCollapsed = false;
        }

        public bool BackupIsCollapsed
        {
            get { return _backupIsCollapsed; }
            set
            {
                // The equality guard on each setter means bindings are notified only on a real
                // change, so reassigning the same value is free.
                if (_backupIsCollapsed == value)
                    return;

                _backupIsCollapsed = value;
                OnPropertyChanged(nameof(BackupIsCollapsed));
            }
        }
        public bool Backup2IsCollapsed
        {
            get { return _backup2IsCollapsed; }
            set
            {
                if (_backup2IsCollapsed == value)
                    return;

                _backup2IsCollapsed = value;
                OnPropertyChanged(nameof(Backup2IsCollapsed));
            }
        }

        /// <summary>
        /// Loads from a DataRecovery record; any other BaseData leaves the panel unchanged.
        /// </summary>
        protected override void OnReload(BaseData baseData)
        {
            var data = baseData as DataRecovery;
            if (data == null)
                return;

            // With updates suspended, setting RemoteServer before Storage cannot trigger a
            // recompute that resets the previous Storage to 0 against a half-loaded state. The
            // single UpdateVisibility call afterwards sees all ten values together.
            _disableUpdate = true;
            RemoteServer = data.RemoteServer;
            Ip = data.Ip;
            Port = data.Port;
            Dir = data.Dir;
            User = data.User;
            Scheduler = data.Scheduler;
            DayTime = data.DayTime;
            DayOfWeek = data.DayOfWeek;
            DayOfMonth = data.DayOfMonth;
            Storage = data.Storage;
            _disableUpdate = false;

            UpdateVisibility();
        }

        protected override void OnCopyFrom(PanelBaseViewModel source)
        {
            // Uses the same suspended bulk assignment as OnReload, but reads the values from
            // another backup panel; a source of any other panel type is ignored.
            var src = source as PanelBackupViewModel;
            if (src == null)
                return;

            _disableUpdate = true;
            RemoteServer = src.RemoteServer;
            Ip = src.Ip;
            Port = src.Port;
            Dir = src.Dir;
            User = src.User;
            Scheduler = src.Scheduler;
            DayTime = src.DayTime;
            DayOfWeek = src.DayOfWeek;
            DayOfMonth = src.DayOfMonth;
            Storage = src.Storage;
            _disableUpdate = false;

            UpdateVisibility();
        }

        protected override bool OnChangeCheck(BaseData baseData)
        {
            // Returns true as soon as any of the ten persisted values differs from the record, and
            // false when the record is not a DataRecovery. Strings are compared by value, so null
            // and an empty string count as different.
            var data = baseData as DataRecovery;
            if (data == null)
                return false;

            return RemoteServer != data.RemoteServer
                   || Ip != data.Ip
                   || Port != data.Port
                   || Dir != data.Dir
                   || User != data.User
                   || Scheduler != data.Scheduler
                   || DayTime != data.DayTime
                   || DayOfWeek != data.DayOfWeek
                   || DayOfMonth != data.DayOfMonth
                   || Storage != data.Storage;
        }

        protected override void OnSave(BaseData baseData)
        {
            // Writes the same ten values that OnReload reads and OnChangeCheck compares. A field
            // added to one of these three methods has to be added to the other two, or its edits
            // will be lost or never detected.
            var data = baseData as DataRecovery;
            if (data == null)
                return;

            data.RemoteServer = RemoteServer;
            data.Ip = Ip;
            data.Port = Port;
            data.Dir = Dir;
            data.User = User;
            data.Scheduler = Scheduler;
            data.DayTime = DayTime;
            data.DayOfWeek = DayOfWeek;
            data.DayOfMonth = DayOfMonth;
            data.Storage = Storage;
        }

        public int RemoteServer
        {
            get { return _remoteServer; }
            set
            {
                if (_remoteServer == value)
                    return;

                _remoteServer = value;
                OnPropertyChanged(nameof(RemoteServer));
                // Changing the mode re-derives the remote section, the message and the storage
                // list, and can reset Storage to 0.
                UpdateVisibility();
            }
        }
        public IDictionary<int, string> RemoteServerList
        {
            get { return _remoteServerList; }
            set
            {
                // Dictionary does not override Equals, so this is a reference check: assigning a
                // new dictionary always notifies, even when its entries are identical.
                if (Equals(_remoteServerList, value))
                    return;

                _remoteServerList = value;
                OnPropertyChanged(nameof(RemoteServerList));
            }
        }

        public Visibility RemoteVisibility
        {
            get { return _remoteVisibility; }
            set
            {
                if (_remoteVisibility == value)
                    return;

                _remoteVisibility = value;
                OnPropertyChanged(nameof(RemoteVisibility));
            }
        }
        public Visibility MsgVisibility
        {
            get { return _msgVisibility; }
            set
            {
                if (_msgVisibility == value)
                    return;

                _msgVisibility = value;
                OnPropertyChanged(nameof(MsgVisibility));
            }
        }

        public string Ip
        {
            get { return _ip; }
            set
            {
                if (string.Equals(_ip, value))
                    return;

                _ip = value;
                OnPropertyChanged(nameof(Ip));
            }
        }
        public int Port
        {
            get { return _port; }
            set
            {
                if (_port == value)
                    return;

                _port = value;
                OnPropertyChanged(nameof(Port));
            }
        }
        public string Dir
        {
            get { return _dir; }
            set
            {
                if (string.Equals(_dir, value))
                    return;

                _dir = value;
                OnPropertyChanged(nameof(Dir));
            }
        }
        public string User
        {
            get { return _user; }
            set
            {
                if (string.Equals(_user, value))
                    return;

                _user = value;
                OnPropertyChanged(nameof(User));
            }
        }
        /// <summary>
        /// Holds a value from Keys chosen by UpdateVisibility, or an empty string when no remote
        /// mode is selected.
        /// </summary>
        public string Msg
        {
            get { return _msg; }
            set
            {
                if (string.Equals(_msg, value))
                    return;

                _msg = value;
                OnPropertyChanged(nameof(Msg));
            }
        }
        public bool PswIsVisible
        {
            get { return _pswIsVisible; }
            set
            {
                if (_pswIsVisible == value)
                    return;

                _pswIsVisible = value;
                OnPropertyChanged(nameof(PswIsVisible));
                // Flips which of the plain-text and masked password views UpdateVisibility shows.
                UpdateVisibility();
            }
        }
        public Visibility PswTextVisibility
        {
            get { return _pswTextVisibility; }
            set
            {
                if (_pswTextVisibility == value)
                    return;

                _pswTextVisibility = value;
                OnPropertyChanged(nameof(PswTextVisibility));
            }
        }
        public Visibility PswMaskVisibility
        {
            get { return _pswMaskVisibility; }
            set
            {
                if (_pswMaskVisibility == value)
                    return;

                _pswMaskVisibility = value;
                OnPropertyChanged(nameof(PswMaskVisibility));
            }
        }

        public int Scheduler
        {
            get { return _scheduler; }
            set
            {
                if (_scheduler == value)
                    return;

                _scheduler = value;
                OnPropertyChanged(nameof(Scheduler));
                // The schedule mode decides which of the weekly and monthly selectors
                // UpdateVisibility shows.
                UpdateVisibility();
            }
        }
        public int DayTime
        {
            get { return _dayTime; }
            set
            {
                if (_dayTime == value)
                    return;

                _dayTime = value;
                OnPropertyChanged(nameof(DayTime));
            }
        }
        public int DayOfWeek
        {
            get { return _dayOfWeek; }
            set
            {
                if (_dayOfWeek == value)
                    return;

                _dayOfWeek = value;
                OnPropertyChanged(nameof(DayOfWeek));
            }
        }
        public int DayOfMonth
        {
            get { return _dayOfMonth; }
            set
            {
                if (_dayOfMonth == value)
                    return;

                _dayOfMonth = value;
                OnPropertyChanged(nameof(DayOfMonth));
            }
        }

        public IDictionary<int, string> SchedulerList
        {
            get { return _schedulerList; }
            set
            {
                if (Equals(_schedulerList, value))
                    return;

                _schedulerList = value;
                OnPropertyChanged(nameof(SchedulerList));
            }
        }
        public IDictionary<int, string> DayOfWeekList
        {
            get { return _dayOfWeekList; }
            set
            {
                if (Equals(_dayOfWeekList, value))
                    return;

                _dayOfWeekList = value;
                OnPropertyChanged(nameof(DayOfWeekList));
            }
        }
        public IDictionary<int, string> DayOfMonthList
        {
            get { return _dayOfMonthList; }
            set
            {
                if (Equals(_dayOfMonthList, value))
                    return;

                _dayOfMonthList = value;
                OnPropertyChanged(nameof(DayOfMonthList));
            }
        }
        public IDictionary<int, string> StorageList
        {
            get { return _storageList; }
            set
            {
                if (Equals(_storageList, value))
                    return;

                _storageList = value;
                OnPropertyChanged(nameof(StorageList));
            }
        }

        public Visibility SchedulerVisibility
        {
            get { return _schedulerVisibility; }
            set
            {
                if (_schedulerVisibility == value)
                    return;

                _schedulerVisibility = value;
                OnPropertyChanged(nameof(SchedulerVisibility));
            }
        }
        public Visibility DailyVisibility
        {
            get { return _dailyVisibility; }
            set
            {
                if (_dailyVisibility == value)
                    return;

                _dailyVisibility = value;
                OnPropertyChanged(nameof(DailyVisibility));
            }
        }
        public Visibility WeeklyVisibility
        {
            get { return _weeklyVisibility; }
            set
            {
                if (_weeklyVisibility == value)
                    return;

                _weeklyVisibility = value;
                OnPropertyChanged(nameof(WeeklyVisibility));
            }
        }
        public Visibility MonthlyVisibility
        {
            get { return _monthlyVisibility; }
            set
            {
                if (_monthlyVisibility == value)
                    return;

                _monthlyVisibility = value;
                OnPropertyChanged(nameof(MonthlyVisibility));
            }
        }
        public int Storage
        {
            get { return _storage; }
            set
            {
                if (_storage == value)
                    return;

                _storage = value;
                OnPropertyChanged(nameof(Storage));
                // Storage also re-enters UpdateVisibility, including when UpdateVisibility itself
                // resets it to 0.
                UpdateVisibility();
            }
        }

        /// <summary>
        /// Recomputes all derived display state from RemoteServer, PswIsVisible, Scheduler and
        /// Storage. It returns at once while a bulk load has _disableUpdate set.
        /// </summary>
        private void UpdateVisibility()
        {
            if (_disableUpdate)
                return;

            // A fresh dictionary is built on every call. SD and USB are always offered; the server
            // target is added below only for a remote mode.
            Dictionary<int, string> lst = new Dictionary<int, string>()
            {
                { 0, Keys.Settings.Backup.Scheduler.StorageSd },
                { 1, Keys.Settings.Backup.Scheduler.StorageUsb }
            };

            // Codes 1 and 2 show the test message and code 3 shows the key message. Code 0, or any
            // unrecognised code, hides the remote fields and clears Msg.
            switch (RemoteServer)
            {
                default: // Off
                    RemoteVisibility = Visibility.Collapsed;
                    MsgVisibility = Visibility.Collapsed;
                    Msg = "";
                    break;
                case 1: // Ftp
                    RemoteVisibility = Visibility.Visible;
                    MsgVisibility = Visibility.Visible;
                    Msg = Keys.Settings.Backup.Remote.MsgTest;
                    lst.Add(2, Keys.Settings.Backup.Scheduler.StorageServer);
                    break;
                case 2: // SFTP/SSH
                    RemoteVisibility = Visibility.Visible;
                    MsgVisibility = Visibility.Visible;
                    Msg = Keys.Settings.Backup.Remote.MsgTest;
                    lst.Add(2, Keys.Settings.Backup.Scheduler.StorageServer);
                    break;
                case 3: // SFTP/SSH
                    RemoteVisibility = Visibility.Visible;
                    MsgVisibility = Visibility.Visible;
                    Msg = Keys.Settings.Backup.Remote.MsgKey;
                    lst.Add(2, Keys.Settings.Backup.Scheduler.StorageServer);
                    break;
            }
            // Exactly one of the plain-text and masked views is visible at any time.
            PswTextVisibility = PswIsVisible ? Visibility.Visible : Visibility.Collapsed;
            PswMaskVisibility = !PswIsVisible ? Visibility.Visible : Visibility.Collapsed;

            // For example, Scheduler 2 shows the schedule area with the weekly selector and hides
            // the monthly one. Scheduler 1 shows only the schedule area, and 0 or an unknown code
            // hides all three.
            switch (Scheduler)
            {
                default:
                    SchedulerVisibility = Visibility.Collapsed;
                    WeeklyVisibility = Visibility.Collapsed;
                    MonthlyVisibility = Visibility.Collapsed;
                    break;
                case 1:
                    SchedulerVisibility = Visibility.Visible;
                    WeeklyVisibility = Visibility.Collapsed;
                    MonthlyVisibility = Visibility.Collapsed;
                    break;
                case 2:
                    SchedulerVisibility = Visibility.Visible;
                    WeeklyVisibility = Visibility.Visible;
                    MonthlyVisibility = Visibility.Collapsed;
                    break;
                case 3:
                    SchedulerVisibility = Visibility.Visible;
                    WeeklyVisibility = Visibility.Collapsed;
                    MonthlyVisibility = Visibility.Visible;
                    break;
            }

            // Keeps Storage pointing at an offered entry. With Storage 2 (server) and RemoteServer
            // switched to 0, the list holds only keys 0 and 1, so Storage falls back to 0. That
            // assignment re-enters this method, which finds 0 present and finishes, and the outer
            // call then still assigns its own list.
            if (!lst.ContainsKey(Storage))
            {
                Storage = 0;
            }
            // This is always a new instance, so the storage list binding refreshes on every
            // recompute.
            StorageList = lst;
        }

        private bool _backupIsCollapsed;
        private bool _backup2IsCollapsed;

        private int _remoteServer;
        private IDictionary<int, string> _remoteServerList;
        private string _msg;
        /// <summary>
        /// Remote fields start hidden, which matches RemoteServer 0 before any recompute.
        /// </summary>
        private Visibility _remoteVisibility = Visibility.Collapsed;
        private Visibility _msgVisibility = Visibility.Collapsed;

        private string _ip;
        private int _port;
        private string _dir;
        private string _user;
        private bool _pswIsVisible;
        /// <summary>
        /// The text view starts hidden, while _pswMaskVisibility keeps the enum default
        /// Visibility.Visible. The password therefore starts masked, as PswIsVisible false implies.
        /// </summary>
        private Visibility _pswTextVisibility = Visibility.Collapsed;
        private Visibility _pswMaskVisibility;

        private int _scheduler;

        private int _dayTime;
        private int _dayOfWeek;
        private int _dayOfMonth;
        private IDictionary<int, string> _schedulerList;
        private IDictionary<int, string> _dayOfWeekList;
        private IDictionary<int, string> _dayOfMonthList;
        private IDictionary<int, string> _storageList;

        /// <summary>
        /// These keep the enum default Visibility.Visible until UpdateVisibility first assigns
        /// them.
        /// </summary>
        private Visibility _schedulerVisibility;
        private Visibility _dailyVisibility;
        private Visibility _weeklyVisibility;
        private Visibility _monthlyVisibility;

        private int _storage;
        /// <summary>
        /// Set only around the bulk assignments in OnReload and OnCopyFrom, so that
        /// UpdateVisibility runs once on the complete set of values.
        /// </summary>
        private bool _disableUpdate = false;
    }
}
