/*
 * Drives the backup panel of the disaster recovery screen. It holds the bindable state for backup
 * destination, schedule and storage space, loads that state from the main view model's shared
 * settings and writes it back. SetMainViewModel must run first: it creates the three bound lists
 * and calls InitPanelData, which fills the day lists, copies settings into properties and applies
 * the current StorageInfo through SetDynamicData. Storage-space requests go to the remote
 * dispatcher client when the selected storage changes and every 10 seconds from a DispatcherTimer
 * started in the constructor. EnableBackupService2 is a derived flag that several paths set or
 * clear depending on EnableBackupService, connection state, available space and which devices are
 * enabled.
 */
using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Management.DisasterRecovery.Tokens;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DisasterRecovery.Commands;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Helpers;
using FENTATIA.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelBackup
{
    /// <summary>
    /// Settings, StorageInfo, connection state and the server panel are all read through
    /// _mainViewModel, which SetMainViewModel hands to the base class before anything else.
    /// </summary>
    public class UcPanelBackupViewModel : UcPanelViewModelBase
    {
        #region fields

        /// <summary>
        /// R_MICROSD and R_USB are the keys of the BackupDestination entries and the only two
        /// indexes that trigger storage-space requests; StorageSelectedIndex is cast to and from
        /// StorageDeviceEnum by number, so these values are taken to match its numbering.
        /// </summary>
        public const int R_MICROSD = 0;
        public const int R_USB = 1;
        public const int R_REMOTE = 2;
        public const int R_LOCALPC = 3;
        /// <summary>
        /// Destinations the view binds to; UpdateRestoreSource adds or removes the microSD and USB
        /// entries to match which devices are enabled.
        /// </summary>
        private AsyncObservableCollection<KeyValuePair<int, string>> _backupDestination;
        private int _selectedBackupDestination;
        private bool _enableBackupService;
        /// <summary>
        /// Effective enable state shown to the view: it follows EnableBackupService but is cleared
        /// when the controller is disconnected, available space is empty or null, or no storage
        /// device is enabled.
        /// </summary>
        private bool _enableBackupService2;
        /// <summary>
        /// Backing field of EnableRemoteBackup; writing it directly skips the change notification
        /// and the server address check in the setter.
        /// </summary>
        public bool _enableRemoteBackup;
        private int _percentageSpace;
        private bool _noEnoughSpace;
        private string _usedSpace;
        private string _availableSpace;
        /// <summary>
        /// Starts at Int32.MinValue so the first real assignment, such as 0 in InitPanelData,
        /// always counts as a change and runs ShowSchedulePlan to pick the visible grid.
        /// </summary>
        private int _scheduleSelectedIndex = Int32.MinValue;
        private int _storageSelectedIndex;
        private AsyncObservableCollection<KeyValuePair<int, string>> _dayOfMonthSource;
        private int _dayOfMonthSelectedIndex;
        private AsyncObservableCollection<KeyValuePair<int, string>> _dayOfWeekSource;
        /// <summary>
        /// Both devices start as enabled until SetDynamicData copies the real state from
        /// StorageInfo.
        /// </summary>
        private bool _microSdEnabled = true;
        private bool _usbEnabled = true;
        /// <summary>
        /// Starts at Int32.MinValue so the first value loaded from Settings.ScheduleDay raises a
        /// change notification even when that value is 0.
        /// </summary>
        private int _dayOfTheWeekSelectedIndex = Int32.MinValue;
        private DateTime _dailyTime;
        private DateTime _weeklyTime;
        private DateTime _monthlyTime;
        private DateTime _plannedDate;
        private DateTime _plannedTime;
        private bool _showDailyGrid;
        private bool _showWeeklyGrid;
        private bool _showMonthlyGrid;
        private bool _showPlannedGrid;

        private bool _storageIsEnabled;
        private bool _getWarningIP;
        private string _lastPlannedDateTime;
        private string _fullBackupEstTime;
        private string _fullBackupEstSpace;
        private bool _plannedExecuted;
        /// <summary>
        /// Starts true; RefreshStorageInfo refreshes the run logs on a tick only while this is
        /// false.
        /// </summary>
        private bool _disasterEnableOp = true;
        private bool _insideDisasterPage;
        /// <summary>
        /// The constructor sets the interval, hooks RefreshStorageInfo and starts it;
        /// DispatcherTimer raises Tick on the dispatcher thread, so the handler can set bound
        /// properties directly.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        #endregion

        /// <summary>
        /// The timer starts here, before SetMainViewModel; while _mainViewModel is null
        /// ControllerConnected reads false, so early ticks only clear EnableBackupService2.
        /// </summary>
        public UcPanelBackupViewModel()
        {
            BackupNowCommand = new BackupNowCommand(this);
            BackupNowPlannedCommand = new BackupNowPlannedCommand(this);
            FastBackupCommand = new FastBackupCommand(this);
            timer = new System.Windows.Threading.DispatcherTimer();
            // A tick every 10 seconds, each one possibly sending a storage-space request to the
            // controller.
            timer.Interval = new TimeSpan(0, 0, 10);
            timer.Tick += RefreshStorageInfo;
            timer.Start();
        }

        /// <summary>
        /// Timer handler. While connected it asks for storage space when microSD or USB is selected
        /// and refreshes run logs when DisasterEnableOp is false; while disconnected it only clears
        /// EnableBackupService2 and leaves the space figures as they were.
        /// </summary>
        private void RefreshStorageInfo(object state, EventArgs e)
        {
            if (ControllerConnected == true)
            {
                if (StorageSelectedIndex == R_MICROSD || StorageSelectedIndex == R_USB)
                {
                    // The request covers both devices; the reply is read for StorageSelectedIndex.
                    var request = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetStorageSpaceCommandMsg();
                    Remote.TcpClients.DispatcherClientFactory.GetRemoteDispatcherClient().Send(request);
                }
                if (DisasterEnableOp == false)
                    RefreshLogsRunCommand.DoRefresh();
            }
            else
            {
                EnableBackupService2 = false;
            }
        }



        #region properties

        /// <summary>
        /// Select the Backup Destination
        /// </summary>
        public AsyncObservableCollection<KeyValuePair<int, string>> BackupDestination
        {
            get { return _backupDestination; }
            set
            {
                if (Equals(_backupDestination, value))
                {
                    return;
                }
                _backupDestination = value;
                OnPropertyChanged("BackupDestination");
            }
        }

        /// <summary>
        /// Seleccted Backup Destination
        /// </summary>
        public int SelectedBackupDestination
        {
            get { return _selectedBackupDestination; }
            set
            {
                if (_selectedBackupDestination != value)
                {
                    _selectedBackupDestination = value;
                    OnPropertyChanged("SelectedBackupDestination");
                }
            }
        }

        /// <summary>
        /// Is enabled the Backup service
        /// </summary>
        public bool EnableBackupService
        {
            get { return _enableBackupService; }
            set
            {
                if (_enableBackupService != value)
                {
                    _enableBackupService = value;
                    OnPropertyChanged("EnableBackupService");

                }
                // EnableBackupService2 is recomputed even when the value is unchanged, so
                // assigning the same value again re-applies the available-space and connection
                // checks.
                EnableBackupService2 = _enableBackupService;

                // Example: with EnableBackupService set true while AvailableSpace is still null,
                // EnableBackupService2 first becomes true and is then cleared here.
                if (this.AvailableSpace == "" || this.AvailableSpace == null || this.ControllerConnected == false)
                {
                    EnableBackupService2 = false;
                }
            }
        }

        /// <summary>
        /// Bound flag written by the setters and storage methods of this class; its own setter only
        /// filters repeated values.
        /// </summary>
        public bool EnableBackupService2
        {
            get { return _enableBackupService2; }
            set
            {
                if (_enableBackupService2 == value)
                {
                    return;
                }
                _enableBackupService2 = value;
                OnPropertyChanged("EnableBackupService2");
            }
        }

        /// <summary>
        /// Is enabled the Remote Backup
        /// </summary>
        public bool EnableRemoteBackup
        {
            get { return _enableRemoteBackup; }
            set
            {
                if (_enableRemoteBackup != value)
                {
                    _enableRemoteBackup = value;
                    OnPropertyChanged("EnableRemoteBackup");
                    // The warning check runs only when the value changes and only when the server
                    // panel exists, so a server address entered later does not clear GetWarningIP
                    // until EnableRemoteBackup changes again.
                    if (_mainViewModel.PnlServerViewModel != null)
                    {

                        // Example: turning remote backup on while ServerAddress is "" sets
                        // GetWarningIP; turning it on with an address, or turning it off, clears
                        // it.
                        if (value == true && _mainViewModel.PnlServerViewModel.ServerAddress.Length == 0)
                        {
                            this.GetWarningIP = true;
                        }
                        else
                        {
                            this.GetWarningIP = false;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Used space on storge device
        /// </summary>
        public int PercentageSpace
        {
            get { return _percentageSpace; }
            set
            {
                if (_percentageSpace == value)
                {
                    return;
                }
                _percentageSpace = value;
                OnPropertyChanged("PercentageSpace");
            }
        }

        /// <summary>
        /// Not enough space on storge device
        /// </summary>
        public bool NoEnoughSpace
        {
            get { return _noEnoughSpace; }
            set
            {
                if (_noEnoughSpace == value)
                {
                    return;
                }
                _noEnoughSpace = value;
                OnPropertyChanged("NoEnoughSpace");
            }
        }



        /// <summary>
        /// Used space on storge device
        /// </summary>
        public string UsedSpace
        {
            get { return _usedSpace; }
            set
            {
                // Ordinal comparison treats null and "" as different, so switching between them
                // still raises a notification.
                if (string.Equals(_usedSpace, value, StringComparison.Ordinal))
                {
                    return;
                }
                _usedSpace = value;
                OnPropertyChanged("UsedSpace");
            }
        }

        /// <summary>
        /// Available space on storge device
        /// </summary>
        public string AvailableSpace
        {
            get { return _availableSpace; }
            set
            {
                if (string.Equals(_availableSpace, value, StringComparison.Ordinal))
                {
                    return;
                }
                _availableSpace = value;
                OnPropertyChanged("AvailableSpace");
            }
        }

        /// <summary>
        /// Schedule options
        /// </summary>
        public int ScheduleSelectedIndex
        {
            get { return _scheduleSelectedIndex; }
            set
            {
                if (_scheduleSelectedIndex == value)
                {
                    return;
                }
                _scheduleSelectedIndex = value;
                // ShowSchedulePlan runs before the notification, so the grid flags are already
                // updated when listeners see the new index.
                ShowSchedulePlan(_scheduleSelectedIndex);
                OnPropertyChanged("ScheduleSelectedIndex");
            }
        }

        /// <summary>
        /// Selected Storage Index
        /// </summary>
        public int StorageSelectedIndex
        {
            get { return _storageSelectedIndex; }
            set
            {
                if (_storageSelectedIndex == value)
                {
                    return;
                }
                // SetStorageSpace runs before the notification, so when connected a storage-space
                // request goes out as soon as the index changes; assigning the same index does
                // nothing.
                _storageSelectedIndex = value;
                SetStorageSpace(_storageSelectedIndex);
                OnPropertyChanged("StorageSelectedIndex");
            }
        }

        public bool MicroSdEnabled
        {
            get { return _microSdEnabled; }
            set
            {
                if (_microSdEnabled == value)
                {
                    return;
                }
                _microSdEnabled = value;
                OnPropertyChanged("MicroSdEnabled");
            }
        }

        public bool UsbEnabled
        {
            get { return _usbEnabled; }
            set
            {
                if (_usbEnabled == value)
                {
                    return;
                }
                _usbEnabled = value;
                OnPropertyChanged("UsbEnabled");
            }
        }



        public AsyncObservableCollection<KeyValuePair<int, string>> DayOfMonthSource
        {
            get { return _dayOfMonthSource; }
            set
            {
                if (Equals(_dayOfMonthSource, value))
                {
                    return;
                }
                _dayOfMonthSource = value;
                OnPropertyChanged("DayOfMonthSource");
            }
        }

        public int DayOfMonthSelectedIndex
        {
            get { return _dayOfMonthSelectedIndex; }
            set
            {
                if (_dayOfMonthSelectedIndex != value)
                {
                    _dayOfMonthSelectedIndex = value;
                    OnPropertyChanged("DayOfMonthSelectedIndex");
                }
            }
        }

        public AsyncObservableCollection<KeyValuePair<int, string>> DayOfWeekSource
        {
            get { return _dayOfWeekSource; }
            set
            {
                if (Equals(_dayOfWeekSource, value))
                {
                    return;
                }
                _dayOfWeekSource = value;
                OnPropertyChanged("DayOfWeekSource");
            }
        }

        public int DayOfTheWeekSelectedIndex
        {
            get { return _dayOfTheWeekSelectedIndex; }
            set
            {
                if (_dayOfTheWeekSelectedIndex == value)
                {
                    return;
                }
                _dayOfTheWeekSelectedIndex = value;
                OnPropertyChanged("DayOfTheWeekSelectedIndex");
            }
        }

        public DateTime DailyTime
        {
            get { return _dailyTime; }
            set
            {
                if (DateTime.Equals(_dailyTime, value))
                {
                    return;
                }
                _dailyTime = value;
                OnPropertyChanged("DailyTime");
            }
        }

        public DateTime WeeklyTime
        {
            get { return _weeklyTime; }
            set
            {
                if (DateTime.Equals(_weeklyTime, value))
                {
                    return;
                }
                _weeklyTime = value;
                OnPropertyChanged("WeeklyTime");
            }
        }

        public DateTime MonthlyTime
        {
            get { return _monthlyTime; }
            set
            {
                if (DateTime.Equals(_monthlyTime, value))
                {
                    return;
                }
                _monthlyTime = value;
                OnPropertyChanged("MonthlyTime");
            }
        }

        public DateTime PlannedDate
        {
            get { return _plannedDate; }
            set
            {
                if (DateTime.Equals(_plannedDate, value))
                {
                    return;
                }
                _plannedDate = value;
                OnPropertyChanged("PlannedDate");
            }
        }

        public DateTime PlannedTime
        {
            get { return _plannedTime; }
            set
            {
                if (DateTime.Equals(_plannedTime, value))
                {
                    return;
                }
                _plannedTime = value;
                OnPropertyChanged("PlannedTime");
            }
        }

        public bool ShowDailyGrid
        {
            get { return _showDailyGrid; }
            set
            {
                if (_showDailyGrid == value)
                {
                    return;
                }
                _showDailyGrid = value;
                OnPropertyChanged("ShowDailyGrid");
            }
        }

        public bool ShowWeeklyGrid
        {
            get { return _showWeeklyGrid; }
            set
            {
                if (_showWeeklyGrid == value)
                {
                    return;
                }
                _showWeeklyGrid = value;
                OnPropertyChanged("ShowWeeklyGrid");
            }
        }

        public bool ShowMonthlyGrid
        {
            get { return _showMonthlyGrid; }
            set
            {
                if (_showMonthlyGrid == value)
                {
                    return;
                }
                _showMonthlyGrid = value;
                OnPropertyChanged("ShowMonthlyGrid");
            }
        }

        public bool ShowPlannedGrid
        {
            get { return _showPlannedGrid; }
            set
            {
                if (_showPlannedGrid == value)
                {
                    return;
                }
                _showPlannedGrid = value;
                OnPropertyChanged("ShowPlannedGrid");
            }
        }

        public bool StorageIsEnabled
        {
            get { return _storageIsEnabled; }
            set
            {
                if (_storageIsEnabled == value)
                {
                    return;
                }
                _storageIsEnabled = value;
                // StorageIsNotEnabled has no backing field, so its notification is raised here
                // whenever StorageIsEnabled changes.
                OnPropertyChanged("StorageIsNotEnabled");
                OnPropertyChanged("StorageIsEnabled");
            }
        }

        public bool StorageIsNotEnabled
        {
            get { return !StorageIsEnabled; }
        }

        /// <summary>
        /// Reads and writes go straight to the main view model's settings object; SavePanelData
        /// changes it in place.
        /// </summary>
        private UserInterfaceOption Settings
        {
            get
            {
                return _mainViewModel.Settings;
            }
        }

        private StorageInfo StorageInfo
        {
            get
            {
                return _mainViewModel.StorageInfo;
            }
        }
        
        public bool GetWarningIP
        {
            get
            {
                return _getWarningIP;
            }
            set
            {
                if(_getWarningIP != value)
                {
                    _getWarningIP = value;
                    OnPropertyChanged("GetWarningIP");
                }
            }
        }

        /// <summary>
        /// False until a main view model is set, so every connected-only branch is skipped before
        /// SetMainViewModel.
        /// </summary>
        public bool ControllerConnected
        {
            get
            {
                return _mainViewModel?.ControllerConnected ?? false;
            }
        }

        public void SetPanelIndex(int index)
        {
            this._mainViewModel.SetPanelIndex(index);
        }
        public bool DisasterEnableOp
        {
            get { return _disasterEnableOp; }
            set
            {
                if (_disasterEnableOp == value)
                {
                    return;
                }
                _disasterEnableOp = value;
                OnPropertyChanged("DisasterEnableOp");
            }
        }


        /// <summary>
        /// InitPanelData sets this and the two estimate fields below to "-"; the setters notify
        /// only on an ordinal change.
        /// </summary>
        public string LastPlannedDateTime
        {
            get { return _lastPlannedDateTime; }
            set
            {
                if (string.Equals(_lastPlannedDateTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                _lastPlannedDateTime = value;
                OnPropertyChanged("LastPlannedDateTime");
            }
        }

        public string FullBackupEstTime
        {
            get { return _fullBackupEstTime; }
            set
            {
                if (string.Equals(_fullBackupEstTime, value, StringComparison.Ordinal))
                {
                    return;
                }
                _fullBackupEstTime = value;
                OnPropertyChanged("FullBackupEstTime");
            }
        }

        public string FullBackupEstSpace
        {
            get { return _fullBackupEstSpace; }
            set
            {
                if (string.Equals(_fullBackupEstSpace, value, StringComparison.Ordinal))
                {
                    return;
                }
                _fullBackupEstSpace = value;
                OnPropertyChanged("FullBackupEstSpace");
            }
        }

        public bool PlannedExecuted
        {
            get { return _plannedExecuted; }
            set
            {
                if (_plannedExecuted == value)
                {
                    return;
                }
                _plannedExecuted = value;
                OnPropertyChanged("PlannedExecuted");
            }
        }

        /// <summary>
        /// Set true by InitPanelData and false by SavePanelData, so it marks the span between
        /// loading and saving the panel.
        /// </summary>
        public bool InsideDisasterPage
        {
            get { return _insideDisasterPage; }
            set
            {
                if (_insideDisasterPage == value)
                {
                    return;
                }
                _insideDisasterPage = value;
                OnPropertyChanged("InsideDisasterPage");
            }
        }
        /// <summary>
        /// Null-safe pass-through; false without a main view model, as is RemoteEnabled below.
        /// </summary>
        public bool ServiceEnabled
        {
            get { return this._mainViewModel?.ServiceEnabled ?? false; }
        }

        public bool RemoteEnabled
        {
            get { return this._mainViewModel?.RemoteEnabled ?? false; }
        }
        #endregion

        #region commands

        /// <summary>
        /// Created once in the constructor with this view model; the setter allows replacing the
        /// command and notifies the view, as with the other commands.
        /// </summary>
        private System.Windows.Input.ICommand _backupNowCommand;
        public System.Windows.Input.ICommand BackupNowCommand
        {
            get { return _backupNowCommand; }
            set
            {
                if (Equals(_backupNowCommand, value))
                {
                    return;
                }
                _backupNowCommand = value;
                OnPropertyChanged("BackupNowCommand");
            }
        }

        private System.Windows.Input.ICommand _backupNowPlannedCommand;
        public System.Windows.Input.ICommand BackupNowPlannedCommand
        {
            get { return _backupNowPlannedCommand; }
            set
            {
                if (Equals(_backupNowPlannedCommand, value))
                {
                    return;
                }
                _backupNowPlannedCommand = value;
                OnPropertyChanged("BackupNowPlannedCommand");
            }
        }

        private System.Windows.Input.ICommand _fastBackupCommand;
        public System.Windows.Input.ICommand FastBackupCommand
        {
            get { return _fastBackupCommand; }
            set
            {
                if (Equals(_fastBackupCommand, value))
                {
                    return;
                }
                _fastBackupCommand = value;
                OnPropertyChanged("FastBackupCommand");
            }
        }

        private System.Windows.Input.ICommand _testCommand;
        public System.Windows.Input.ICommand TestCommand
        {
            get { return _testCommand; }
            set
            {
                if (Equals(_testCommand, value))
                {
                    return;
                }
                _testCommand = value;
                OnPropertyChanged("TestCommand");
            }
        }

        #endregion commands
        
        #region methods

        /// <summary>
        /// The base gets vm first so Settings, StorageInfo and ControllerConnected resolve; the
        /// lists are created new each time because InitPanelData only appends to them.
        /// </summary>
        public override void SetMainViewModel(UcDisasterRecoveryViewModel vm)
        {
            base.SetMainViewModel(vm);

            BackupDestination = new AsyncObservableCollection<KeyValuePair<int, string>>();
            DayOfMonthSource = new AsyncObservableCollection<KeyValuePair<int, string>>();
            DayOfWeekSource = new AsyncObservableCollection<KeyValuePair<int, string>>();

            InitPanelData();
        }

        /// <summary>
        /// Loads the panel. Several assignments below have side effects through their setters: the
        /// storage index may send a storage-space request and the schedule index picks the visible
        /// grid. When connected, a backup estimation request is sent at the end.
        /// </summary>
        public void InitPanelData()
        {
            InsideDisasterPage = true;
            // Keys follow Sunday = 0 numbering, but Sunday is added last, so list position and key
            // differ: Monday sits at position 0 with key 1 and Sunday at position 6 with key 0.
            var monday = new KeyValuePair<int, string>(1, Keys.Windows.DisasterRecovery.Monday.Localize());
            DayOfWeekSource.Add(monday);

            var tuesday = new KeyValuePair<int, string>(2, Keys.Windows.DisasterRecovery.Tuesday.Localize());
            DayOfWeekSource.Add(tuesday);

            var wednesday = new KeyValuePair<int, string>(3, Keys.Windows.DisasterRecovery.Wednesday.Localize());
            DayOfWeekSource.Add(wednesday);

            var thursday = new KeyValuePair<int, string>(4, Keys.Windows.DisasterRecovery.Thursday.Localize());
            DayOfWeekSource.Add(thursday);

            var friday = new KeyValuePair<int, string>(5, Keys.Windows.DisasterRecovery.Friday.Localize());
            DayOfWeekSource.Add(friday);

            var saturday = new KeyValuePair<int, string>(6, Keys.Windows.DisasterRecovery.Saturday.Localize());
            DayOfWeekSource.Add(saturday);

            var sunday = new KeyValuePair<int, string>(0, Keys.Windows.DisasterRecovery.Sunday.Localize());
            DayOfWeekSource.Add(sunday);

            // Thirty-one entries with keys 0 to 30, each labelled one higher, so key 14 shows
            // "15"; key 31 then stands for the last day of the month, giving 32 entries in all.
            for (int day = 0; day <= 30; day++)
            {
                var monthDay = new KeyValuePair<int, string>(day, (day + 1).ToString());
                DayOfMonthSource.Add(monthDay);
            }

            var monthLast = new KeyValuePair<int, string>(31, Keys.Windows.DisasterRecovery.LastDayOfTheMonth.Localize());
            DayOfMonthSource.Add(monthLast);

            // This already computes EnableBackupService2, but on a first load AvailableSpace is
            // still null, so the flag stays false until SetStorageSpace runs later.
            EnableBackupService = Settings.IsEnabledBackupService;
            EnableRemoteBackup = Settings.IsEnabledRemoteBackup;

            // Reset to 0 first so a StorageType that fails to parse leaves microSD selected;
            // Enum.TryParse also accepts numeric strings as well as member names.
            StorageSelectedIndex = 0;
            StorageDeviceEnum storageDevice;
            if (Enum.TryParse(Settings.StorageType, out storageDevice))
            {
                StorageSelectedIndex = (int)storageDevice;
            }
            // The first assignment moves away from Int32.MinValue, so ShowSchedulePlan runs at
            // least once. A numeric string that names no member still parses, and ShowSchedulePlan
            // then ignores it and leaves the grid for 0 showing.
            ScheduleSelectedIndex = 0;
            ScheduleTypeEnum scheduletype;
            if (Enum.TryParse(Settings.ScheduleType, out scheduletype))
            {
                ScheduleSelectedIndex = (int)scheduletype;
            }

            // One stored ScheduleDay feeds both the weekly and the monthly selection;
            // SavePanelData writes it back from whichever one matches the schedule type.
            DayOfTheWeekSelectedIndex = Settings.ScheduleDay;
            DayOfMonthSelectedIndex = Settings.ScheduleDay;
            // An empty stored time becomes midnight and is written back into Settings before it is
            // parsed.
            if (Settings.ScheduleDateTime == "")
                Settings.ScheduleDateTime = "00:00:00";
            // All three schedule times start from the same stored time, parsed with the "HH:mm:ss"
            // format that SavePanelData also writes.
            DailyTime = Settings.ScheduleDateTime.ParseTimeString("HH:mm:ss");
            WeeklyTime = Settings.ScheduleDateTime.ParseTimeString("HH:mm:ss");
            MonthlyTime = Settings.ScheduleDateTime.ParseTimeString("HH:mm:ss");
            LastPlannedDateTime = "-";
            FullBackupEstSpace = "-";
            FullBackupEstTime = "-";

            StorageIsEnabled = true;

            // Applies device state and picks a destination. When disconnected, the planned date
            // and time default to now and the effective enable flag is cleared.
            SetDynamicData(StorageInfo);
            if (ControllerConnected == false)
            {
                PlannedDate = DateTime.Now;
                PlannedTime = DateTime.Now;
                EnableBackupService2 = false;
            }
            else
            {
                // Asks the controller for the backup estimation; the estimate fields keep "-"
                // until their setters are called.
                Dispatcher.Library.Json.Messages.IMessage request = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetBackupEstimationCommandMsg();
                Remote.TcpClients.DispatcherClientFactory.GetRemoteDispatcherClient().Send(request);

            }
            // The run logs are refreshed on every load, connected or not.
            RefreshLogsRunCommand.DoRefresh();
        }

        /// <summary>
        /// Keeps BackupDestination in step with MicroSdEnabled and UsbEnabled and counts the
        /// enabled devices in num. KeyValuePair compares both key and label, so IndexOf finds an
        /// entry only if its localized label has not changed.
        /// </summary>
        private void UpdateRestoreSource()
        {
            int num = 0;
            KeyValuePair<int, string> microSD = new KeyValuePair<int, string>(UcPanelBackupViewModel.R_MICROSD, Keys.Windows.DisasterRecovery.MicroSD.Localize());
            if (MicroSdEnabled)
            {
                if (BackupDestination.IndexOf(microSD) < 0)
                {
                    BackupDestination.Add(microSD);
                    // Selects a device only when its entry is newly added; if both are added in
                    // one call, USB comes second and its index 1 wins. The extra notification
                    // makes the view re-read the index even when the setter saw no change.
                    StorageSelectedIndex = 0;
                    OnPropertyChanged("StorageSelectedIndex");
                }
                ++num;
            }
            else if (BackupDestination.IndexOf(microSD) >= 0)
            {
                BackupDestination.Remove(microSD);
            }
            KeyValuePair<int, string> usb = new KeyValuePair<int, string>(UcPanelBackupViewModel.R_USB, Keys.Windows.DisasterRecovery.USB.Localize());
            if (UsbEnabled)
            {
                if (BackupDestination.IndexOf(usb) < 0)
                {
                    BackupDestination.Add(usb);
                    StorageSelectedIndex = 1;
                    OnPropertyChanged("StorageSelectedIndex");
                }
                ++num;
            }
            else if (BackupDestination.IndexOf(usb) >= 0)
            {
                BackupDestination.Remove(usb);
            }
            // Example: both devices disabled gives num 0 and clears EnableBackupService2; with one
            // or two enabled it is set true only while EnableBackupService is on and is otherwise
            // left as the earlier steps left it.
            if (num == 0)
            {
                this.EnableBackupService2 = false;
            }
            else
            {
                if (EnableBackupService == true)
                {
                    this.EnableBackupService2 = true;
                }
            }                
        }

        /// <summary>
        /// A null StorageInfo leaves everything unchanged. Only the USB entry's RunningOperation
        /// gates StorageIsEnabled, so any nonzero value there disables the storage choice even when
        /// microSD is enabled.
        /// </summary>
        public void SetDynamicData(StorageInfo storageInfo)
        {
            if (storageInfo == null)
            {
                return;
            }
            MicroSdEnabled = storageInfo.StorageDevice[StorageDeviceEnum.MicroSd].Enabled;
            UsbEnabled = storageInfo.StorageDevice[StorageDeviceEnum.Usb].Enabled;
            if (storageInfo.StorageDevice[(StorageDeviceEnum.Usb)].RunningOperation == 0)
            {
                StorageIsEnabled = MicroSdEnabled || UsbEnabled;
            }
            else
            {
                StorageIsEnabled = false;
            }
            // Order matters: SetStorageSpace sets EnableBackupService2 from the available space
            // first, then UpdateRestoreSource may clear it when no device is enabled.
            SetStorageSpace(StorageSelectedIndex);
            UpdateRestoreSource();
        }

        /// <summary>
        /// When connected it only sends a request for a microSD or USB index and leaves the space
        /// figures as they are. When disconnected it zeroes the percentage, clears the shortage
        /// flag, shows zero used and available sizes and passes 0 to the main view model.
        /// </summary>
        private void SetStorageSpace(int storageIndex)
        {
            if (ControllerConnected == true)
            {
                if (storageIndex == R_MICROSD || storageIndex == R_USB)
                {
                    // The request covers both devices; the reply is read for StorageSelectedIndex,
                    // which equals storageIndex whenever this is called from its setter.
                    var request = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetStorageSpaceCommandMsg();
                    Remote.TcpClients.DispatcherClientFactory.GetRemoteDispatcherClient().Send(request);
                }
            }
            else
            {
                EnableBackupService2 = false;
                this.PercentageSpace = 0;
                this.NoEnoughSpace = false;
                this.UsedSpace = ByteSizeSuffixHelper.SizeSuffix(0, 1);
                this.AvailableSpace =ByteSizeSuffixHelper.SizeSuffix(0, 1);
                _mainViewModel.SetAvailableSpace(0);
            }

            // This check runs in both branches, so the false set for a disconnected controller
            // stays only if AvailableSpace is empty or null; otherwise EnableBackupService2 ends
            // up mirroring EnableBackupService.
            if (this.AvailableSpace == "" || this.AvailableSpace == null)
            {
                EnableBackupService2 = false;
                return;
            }
            EnableBackupService2 = EnableBackupService;
        }

        /// <summary>
        /// Writes the edited values back into the shared Settings. Enum.GetName returns null for an
        /// index that names no member, so such an index stores null as the type.
        /// </summary>
        public void SavePanelData()
        {
            Settings.IsEnabledBackupService = EnableBackupService;
            Settings.IsEnabledRemoteBackup = EnableRemoteBackup;
            Settings.StorageType = Enum.GetName(typeof(StorageDeviceEnum), StorageSelectedIndex);
            Settings.ScheduleType = Enum.GetName(typeof(ScheduleTypeEnum), ScheduleSelectedIndex);            
            // The type is matched by member name. A Daily schedule writes only the time and leaves
            // ScheduleDay as it was; Planned, or any other name, writes neither time nor day.
            if (Settings.ScheduleType == "Daily")
            {                
                Settings.ScheduleDateTime = DailyTime.ToString("HH:mm:ss");
            }
            if (Settings.ScheduleType == "Weekly")
            {
                Settings.ScheduleDateTime = WeeklyTime.ToString("HH:mm:ss");
                Settings.ScheduleDay = DayOfTheWeekSelectedIndex;
            }
            if (Settings.ScheduleType == "Monthly")
            {
                Settings.ScheduleDateTime = MonthlyTime.ToString("HH:mm:ss");
                Settings.ScheduleDay = DayOfMonthSelectedIndex;
            }            
            InsideDisasterPage = false;
        }

        /// <summary>
        /// An undefined index, such as the initial Int32.MinValue, leaves all four grid flags
        /// untouched. Otherwise all four are cleared and then at most one is set, so at most one
        /// grid shows.
        /// </summary>
        private void ShowSchedulePlan(int scheduleSelectedIndex)
        {
            if (!Enum.IsDefined(typeof(ScheduleTypeEnum), scheduleSelectedIndex))
            {
                return;
            }
            ShowDailyGrid = false;
            ShowWeeklyGrid = false;
            ShowMonthlyGrid = false;
            ShowPlannedGrid = false;
            switch ((ScheduleTypeEnum)scheduleSelectedIndex)
            {
                case ScheduleTypeEnum.Daily:
                    ShowDailyGrid = true;
                    break;

                case ScheduleTypeEnum.Weekly:
                    ShowWeeklyGrid = true;
                    break;

                case ScheduleTypeEnum.Monthly:
                    ShowMonthlyGrid = true;
                    break;

                case ScheduleTypeEnum.Planned:
                    ShowPlannedGrid = true;
                    break;
            }
        }   
        
        #endregion methods
    }
}
