/*
 * View model for the database panel: it exposes reset options, read-only database information
 * strings and collapse flags for three UI groups, all with change notification. The reset options
 * are a total or partial type, start and stop periods, and history, event and alarm selections.
 * The constructor seeds these defaults and creates a ResetProgressMonitor that, once
 * StartResetMonitor is called, runs GetResetDbStatus on a background task every second. Each poll
 * sends a reset-status request through the base SendGetDataCmd and increments CountVerify; from
 * the fourth poll on it reads the latest CtrlData and stops the monitor when the reset is no
 * longer running. The reset command is enabled only when at least one category is selected, the
 * controller is connected and DbResetting is false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FENTATIA.Model.CtrlManager.CtrlData;
using Loc = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Database
{
    public class DatabaseViewModel : CtrlPanelViewModel
    {

        #region Properties
        /// <summary>
        /// Selected reset type as a localized label; the ResetType setter compares it with the
        /// localized "total" label to show or hide the period controls.
        /// </summary>
        private string _ResetType = "";
        /// <summary>
        /// Number of status polls since the monitor was last started or stopped, or -1 before any
        /// start; GetResetDbStatus checks for reset completion only once this exceeds 2.
        /// </summary>
        private int countVerify;

        /// <summary>
        /// Background poller that calls GetResetDbStatus; it is created in the constructor and
        /// controlled only through StartResetMonitor and StopResetMonitor.
        /// </summary>
        private ResetProgressMonitor _ResetMonitor;
        private bool databaseIsCollapsed = false;
        private bool databaseResetIsCollapsed = false;
        private bool databaseInfoIsCollapsed = false;

        public TaskCompletionSource<bool> tcs;

        #region Panel

        private System.Windows.Visibility localFileSelectionVisibility;
        private string currentMaskCulture;
        private bool enableStartPeriod = false;
        private DateTime dateTimeStart;
        private bool enableStopPeriod = false;
        private DateTime dateTimeStop;
        /// <summary>
        /// Derived value: each of the three category setters below recomputes it through
        /// checkCommandEnable.
        /// </summary>
        private bool enableResetCommand = false;
        private bool _EnableResetHistory = false;
        private bool _EnableResetEvents = false;
        private bool _EnableResetAlarms = false;
        //
        private bool resetDbInProgress = false;
        private IList<string> resetTypeList;
        private System.Windows.Visibility resetTypeVisibility;
        //
        private string dbIntegrity;
        private string dbFirstSample;
        private string dbLastSample;
        private string dbDateCreation;
        /// <summary>
        /// While true, checkCommandEnable returns false; setting it does not recompute
        /// EnableResetCommand, which changes only when a category flag changes.
        /// </summary>
        private bool dbResetting = false;
        #endregion

        #region Commands
        /// <summary>
        /// Private, yet it raises PropertyChanged like the public properties; it is written from
        /// the monitor's background task through GetResetDbStatus as well as from StartResetMonitor
        /// and StopResetMonitor.
        /// </summary>
        private int CountVerify
        {
            get
            {
                return countVerify;
            }
            set
            {
                if (countVerify != value)
                {
                    countVerify = value;
                    OnPropertyChanged("CountVerify");
                }
            }
        }
        public bool DatabaseIsCollapsed
        {
            get
            {
                return databaseIsCollapsed;
            }
            set
            {
                if (databaseIsCollapsed != value)
                {
                    databaseIsCollapsed = value;
                    OnPropertyChanged("DatabaseIsCollapsed");
                }
            }
        }
        public bool DatabaseResetIsCollapsed
        {
            get
            {
                return databaseResetIsCollapsed;
            }
            set
            {
                if (databaseResetIsCollapsed != value)
                {
                    databaseResetIsCollapsed = value;
                    OnPropertyChanged("DatabaseResetIsCollapsed");
                }
            }
        }

        public bool DatabaseInfoIsCollapsed
        {
            get
            {
                return databaseInfoIsCollapsed;
            }
            set
            {
                if (databaseInfoIsCollapsed != value)
                {
                    databaseInfoIsCollapsed = value;
                    OnPropertyChanged("DatabaseInfoIsCollapsed");
                }
            }
        }

        public System.Windows.Visibility LocalFileSelectionVisibility
        {
            get
            {
                return localFileSelectionVisibility;
            }
            set
            {
                if (localFileSelectionVisibility != value)
                {
                    localFileSelectionVisibility = value;
                    this.OnPropertyChanged("LocalFileSelectionVisibility");
                }
            }
        }
        public string CurrentMaskCulture
        {
            get
            {
                return currentMaskCulture;
            }
            set
            {
                if (string.Equals(currentMaskCulture, value, StringComparison.Ordinal) == false)
                {
                    currentMaskCulture = value;
                    OnPropertyChanged("CurrentMaskCulture");
                }
            }
        }
        public bool EnableStartPeriod
        {
            get
            {
                return enableStartPeriod;
            }
            set
            {
                if (enableStartPeriod != value)
                {
                    enableStartPeriod = value;
                    OnPropertyChanged("EnableStartPeriod");
                }
            }
        }
        public DateTime DateTimeStart
        {
            get
            {
                return dateTimeStart;
            }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind raises no notification.
                if (DateTime.Equals(dateTimeStart, value) == false)
                {
                    dateTimeStart = value;
                    this.OnPropertyChanged("DateTimeStart");
                }
            }
        }
        public bool EnableStopPeriod
        {
            get
            {
                return enableStopPeriod;
            }
            set
            {
                if (enableStopPeriod != value)
                {
                    enableStopPeriod = value;
                    this.OnPropertyChanged("EnableStopPeriod");
                }
            }
        }
        public DateTime DateTimeStop
        {
            get
            {
                return dateTimeStop;
            }
            set
            {
                if (DateTime.Equals(dateTimeStop, value) == false)
                {
                    dateTimeStop = value;
                    OnPropertyChanged("DateTimeStop");
                }
            }
        }
        public bool EnableResetCommand
        {
            get
            {
                return enableResetCommand;
            }
            set
            {
                if (enableResetCommand != value)
                {
                    enableResetCommand = value;
                    OnPropertyChanged("EnableResetCommand");
                }
            }
        }
        public bool EnableResetHistory
        {
            get
            {
                return _EnableResetHistory;
            }
            set
            {
                if (_EnableResetHistory != value)
                {
                    _EnableResetHistory = value;
                    OnPropertyChanged("EnableResetHistory");
                    // Each category setter ends by recomputing the command state; for example,
                    // turning History on while connected and not resetting makes
                    // EnableResetCommand true, and turning it off again with Events and Alarms off
                    // makes it false.
                    this.EnableResetCommand = this.checkCommandEnable();
                }
            }
        }
        public bool EnableResetEvents
        {
            get
            {
                return _EnableResetEvents;
            }
            set
            {
                if (_EnableResetEvents != value)
                {
                    _EnableResetEvents = value;
                    OnPropertyChanged("EnableResetEvents");
                    this.EnableResetCommand = this.checkCommandEnable();
                }
            }
        }
        public bool EnableResetAlarms
        {
            get
            {
                return _EnableResetAlarms;
            }
            set
            {
                if (_EnableResetAlarms != value)
                {
                    _EnableResetAlarms = value;
                    OnPropertyChanged("EnableResetAlarms");
                    this.EnableResetCommand = this.checkCommandEnable();
                }
            }
        }
        public string ResetType
        {
            get
            {
                return this._ResetType;
            }
            set
            {
                if (this._ResetType != value)
                {
                    _ResetType = value;
                    this.OnPropertyChanged("ResetType");

                    // The comparison uses the label localized at this moment, so it depends on the
                    // current culture. Choosing total hides the period controls and switches both
                    // period flags off; any other value, such as the partial label, only shows the
                    // controls and leaves the period flags as they were.
                    if (value == FENTATIA.Localization.Keys.Database.DatabaseCommands.ResetTypeTotal.Localize())
                    {
                        this.ResetTypeVisibility = System.Windows.Visibility.Collapsed;
                        this.EnableStartPeriod = false;
                        this.EnableStopPeriod = false;
                    }
                    else
                    {
                        this.ResetTypeVisibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }
        public bool ResetDbInProgress
        {
            get
            {
                return this.resetDbInProgress;
            }
            set
            {
                if (this.resetDbInProgress != value)
                {
                    this.resetDbInProgress = value;
                    this.OnPropertyChanged("ResetDbInProgress");
                }
            }
        }
        public IList<string> ResetTypeList
        {
            get
            {
                return this.resetTypeList;
            }
            set
            {
                // For list types that do not override Equals, this is a reference comparison, so
                // assigning a new list with the same items still raises PropertyChanged.
                if (!object.Equals(this.resetTypeList, value))
                {
                    this.resetTypeList = value;
                    this.OnPropertyChanged("ResetTypeList");
                }
            }
        }
        public System.Windows.Visibility ResetTypeVisibility
        {
            get
            {
                return this.resetTypeVisibility;
            }
            set
            {
                if (this.resetTypeVisibility != value)
                {
                    this.resetTypeVisibility = value;
                    this.OnPropertyChanged("ResetTypeVisibility");
                }
            }
        }

        public string DbIntegrity
        {
            get
            {
                return dbIntegrity;
            }
            set
            {
                if (string.Equals(dbIntegrity, value, StringComparison.Ordinal) == false)
                {
                    dbIntegrity = value;
                    this.OnPropertyChanged("DbIntegrity");
                }
            }
        }
        public string DbFirstSample
        {
            get
            {
                return this.dbFirstSample;
            }
            set
            {
                if (string.Equals(dbFirstSample, value, StringComparison.Ordinal) == false)
                {
                    dbFirstSample = value;
                    this.OnPropertyChanged("DbFirstSample");
                }
            }
        }
        public string DbLastSample
        {
            get
            {
                return this.dbLastSample;
            }
            set
            {
                if (string.Equals(dbLastSample, value, StringComparison.Ordinal) == false)
                {
                    dbLastSample = value;
                    this.OnPropertyChanged("DbLastSample");
                }
            }
        }
        public string DbDateCreation
        {
            get
            {
                return this.dbDateCreation;
            }
            set
            {
                if (string.Equals(dbDateCreation, value, StringComparison.Ordinal) == false)
                {
                    dbDateCreation = value;
                    this.OnPropertyChanged("DbDateCreation");
                }
            }
        }

        public bool DbResetting
        {
            get
            {
                return dbResetting;
            }
            set
            {
                if (dbResetting != value)
                {
                    dbResetting = value;
                    this.OnPropertyChanged("DbResetting");
                }

            }
        }

        #endregion

        #endregion

        #region Member functions

        public DatabaseViewModel(CtrlViewModel vm) : base(vm)
        {
            // The setters act only on a real change, and the fields already hold false, so the
            // category setters here recompute nothing; that is why EnableResetCommand is also
            // assigned explicitly.
            DatabaseIsCollapsed = false;
            DatabaseResetIsCollapsed = false;
            DatabaseInfoIsCollapsed = false;
            EnableStartPeriod = false;
            EnableStopPeriod = false;
            EnableResetHistory = false;
            EnableResetEvents = false;
            EnableResetAlarms = false;
            EnableResetCommand = false;
            // Both period bounds take the construction time, so start equals stop until the user
            // edits one of them.
            DateTimeStart = DateTime.Now;
            DateTimeStop = DateTime.Now;
            // This class sets the mask culture only here, so a later culture switch changes it
            // only if something else assigns the property.
            CurrentMaskCulture = FENTATIA.Localization.Culture.Instance.CurrentCulture.ToString();
            this.DbIntegrity = "---";
            this.DbFirstSample = "01-01-2023 00:00:00";
            this.DbLastSample = "01-01-2023 00:00:00";
            this.DbDateCreation = "01-01-2023 00:00:00";
            IsCollapsed = true;
            Title = FENTATIA.Localization.Keys.Ctrl.Database.Title;
            CmdText = FENTATIA.Localization.Keys.Ctrl.Database.CmdSend;
            CmdParameter = "CmdDatabase";
            // The list holds the localized total and partial labels. The next line selects total,
            // and through the ResetType setter this collapses the period controls and clears both
            // period flags.
            this.ResetTypeList = new List<String>()
            {
                Localization.Keys.Database.DatabaseCommands.ResetTypeTotal.Localize(),
                Localization.Keys.Database.DatabaseCommands.ResetTypePartial.Localize()
            };
            this.ResetType = Localization.Keys.Database.DatabaseCommands.ResetTypeTotal.Localize();
            this.ResetTypeVisibility = System.Windows.Visibility.Collapsed;            
            // The monitor is created stopped, so nothing polls until StartResetMonitor is called.
            _ResetMonitor = new ResetProgressMonitor(
            GetResetDbStatus,
            1000); // interval of 1000 milliseconds (1 second)
            DbResetting = false;
            // -1 means never started; StartResetMonitor sets it to 0. A direct GetResetDbStatus
            // call before any start only moves it from -1 to 0, with no completion check.
            CountVerify = -1;
           
            InitData();
        }


        /// <summary>
        /// Send get command
        /// </summary>
        protected override void OnCommandGet()
        {
            // A manual refresh runs the same routine as the poller, so it also increments
            // CountVerify and can stop a running monitor once the count is above 2.
            this.GetResetDbStatus();
        }

        public void GetResetDbStatus()
        {
            Dispatcher.Library.Json.Messages.IMessage msg;
           
            // The first three polls after a start, at counts 0, 1 and 2, skip the completion
            // check. For example, Start sets 0, the polls at 0, 1 and 2 only send requests, and
            // the poll at 3 reads CtrlData and stops the monitor if ResetDbStatus.Resetting is
            // false.
            if (CountVerify > 2)
            {
                CtrlData d = CtrlManager.GetCtrlData();
                // When no CtrlData is available yet, no decision is made and polling continues.
                if (d != null)
                {
                    if (!d.ResetDbStatus.Resetting)
                    {
                        StopResetMonitor();
                    }
                }
            }
            
            // The request is sent even on the call that stops the monitor. StopResetMonitor sets
            // the count to 0 and the increment below then leaves it at 1.
            msg = ResetDbFactory.GetResetDbStatusCommandMsg();
            this.SendGetDataCmd(msg, false);
            CountVerify++;
        }
        public void StartResetMonitor()
        {
            // A Start while already running is ignored, so the counter is reset only when polling
            // actually begins.
            if (!_ResetMonitor.IsRunning)
            {
                _ResetMonitor.Start();
                CountVerify = 0;
            }
        }
        public void StopResetMonitor()
        {
            // Stop only clears the running flag; the loop in ResetProgressMonitor sees it after
            // its current sleep and makes no further calls.
            if (_ResetMonitor.IsRunning)
            {
                CountVerify = 0;
                _ResetMonitor.Stop();
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when at least one of History, Events or Alarms is selected, the
        /// controller is connected and DbResetting is false. For example, Alarms on, connected and
        /// not resetting gives true, while the same with DbResetting true gives false. Only the
        /// category setters call this, so a change in connection state shows up only after one of
        /// them changes.
        /// </summary>
        public bool checkCommandEnable()
        {
            bool res = false;

            if (this.EnableResetHistory || this.EnableResetEvents || this.EnableResetAlarms)
            {
                if (CtrlManager.IsConnected && !DbResetting)
                {
                    res = true;
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Repeatedly runs an action on a background task with a fixed pause after each call until Stop
    /// is called. The action runs once immediately on start, and the time between calls is the
    /// interval plus the action's own run time.
    /// </summary>
    public class ResetProgressMonitor
    {
        private Action _ProgressAction;
        private int _IntervalMilliseconds;

        /// <summary>
        /// Also serves as the loop's stop flag: the background task reads it, and Start and Stop
        /// write it.
        /// </summary>
        public bool IsRunning { get; private set; }

        public ResetProgressMonitor(Action progressAction, int intervalMs)
        {
            _ProgressAction = progressAction;
            _IntervalMilliseconds = intervalMs;
            IsRunning = false;
        }

        public void Start()
        {
            // A second Start while running does nothing, so one run has only one loop task.
            if (IsRunning) return;

            IsRunning = true;
            // The task is created and then started explicitly, so it is scheduled on the default
            // scheduler and the loop first checks IsRunning, which is already true.
            var task = new Task(() =>
            {
                while (IsRunning)
                {
                    _ProgressAction.Invoke();
                    // Sleep for the specified interval before the next update
                    System.Threading.Thread.Sleep(_IntervalMilliseconds);
                }
            });
            task.Start();
        }

        public void Stop()
        {
            // This does not wait for the task, so the action may still be running when Stop
            // returns.
            IsRunning = false;
        }
    }

}
