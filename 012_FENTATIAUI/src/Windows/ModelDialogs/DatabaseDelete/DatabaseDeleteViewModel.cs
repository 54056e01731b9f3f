/*
 * View model that drives a TaskDatabaseDelete over an optional local date-and-time range. Each
 * bound is a date plus a separate time value, and it is applied only when its checkbox is set.
 * Both bounds are converted to UTC when assigning true to IsOk starts the task. The task's state
 * events feed ProgressBarPercentage and set IsDone on termination, which the window watches in
 * order to close itself. The window's closing handler uses IsTaskRunning and AbortTask to guard a
 * running task.
 */
using System;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete.Commands;

namespace FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete
{
    public class DatabaseDeleteViewModel : BaseViewModel
    {
        /// <summary>
        /// One instance is created per view model, and each assignment of true to IsOk calls Start
        /// on this same instance.
        /// </summary>
        private TaskDatabaseDelete _dbDeleteTask;

        public DatabaseDeleteViewModel()
        {
            CmdCancel = new CommandCancel(this);
            CmdOk = new CommandOk(this);

            IsDone = false;

            // The defaults cover today: the start at 00:00:00 and the end at 23:59:59. StartTime
            // is never assigned here, so it stays at default(DateTime), whose time of day is
            // 00:00:00.
            DateTime now = DateTime.Now;
            StartDate = new DateTime(now.Year, now.Month, now.Day);
            EndDate = new DateTime(now.Year, now.Month, now.Day);
            EndTime = new DateTime(now.Year, now.Month,now.Day,23,59,59);
            IsProgressBarVisible = Visibility.Hidden;
            ProgressBarPercentage = 0;
            IsEnabledAllControls = true;

            _isOk = false;

            //init delete task and wire up state change event
            _dbDeleteTask = new TaskDatabaseDelete();
            _dbDeleteTask.Init();
            // The handler is attached after Init, so any state change raised during Init is not
            // seen here.
            _dbDeleteTask.StateChanged+=OnDbDeleteTaskStateChanged;
        }

        private void OnDbDeleteTaskStateChanged(object sender, AbstractStateChangedEventArgs e)
        {
            TaskDatabaseDeleteEventArgs args = e as TaskDatabaseDeleteEventArgs;

            // Every state change copies the task's percentage. The setter drops unchanged values,
            // so no notification is raised for them.
            ProgressBarPercentage = args.Percentage;

            // Only Terminated ends the dialog, because setting IsDone to true makes the window
            // close.
            if(args.CurrentState == StatesEnum.Terminated)
            {
               IsDone = true; 
            }
        }

        #region Properties

        private bool _isStartChecked;
        public bool IsStartChecked
        {
            get { return _isStartChecked; }
            set
            {
                if(_isStartChecked != value)
                {
                    _isStartChecked = value;
                    OnPropertyChanged(nameof(IsStartChecked));
                    // IsWarningVisible is computed from both checkboxes, so each checkbox setter
                    // raises its change too.
                    OnPropertyChanged(nameof(IsWarningVisible));
                }
            }
        }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                // DateTime.Equals compares ticks only, so a value that differs only in Kind counts
                // as unchanged.
                if(DateTime.Equals(_startDate, value))
                {
                    return;
                }

                _startDate = value;
                OnPropertyChanged(nameof(StartDate));
            }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                if(DateTime.Equals(_startTime, value))
                {
                    return;
                }

                _startTime = value;
                OnPropertyChanged(nameof(StartTime));
            }
        }

        private bool _isEndChecked;
        public bool IsEndChecked
        {
            get { return _isEndChecked; }
            set
            {
                if (_isEndChecked != value)
                {
                    _isEndChecked = value;
                    OnPropertyChanged(nameof(IsEndChecked));
                    OnPropertyChanged(nameof(IsWarningVisible));
                }
            }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (DateTime.Equals(_endDate, value))
                {
                    return;
                }
                _endDate = value;
                OnPropertyChanged(nameof(EndDate));
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                if (DateTime.Equals(_endTime, value))
                {
                    return;
                }

                _endTime = value;
                OnPropertyChanged(nameof(EndTime));
            }
        }

        private ICommand _cmdCancel;
        public ICommand CmdCancel
        {
            get
            {
                return _cmdCancel;
            }
            set
            {
                if (Equals(_cmdCancel, value))
                {
                    return;
                }
                _cmdCancel = value;
                OnPropertyChanged(nameof(CmdCancel));
            }
        }

        private ICommand _cmdOk;
        public ICommand CmdOk
        {
            get
            {
                return _cmdOk;
            }
            set
            {
                if (Equals(_cmdOk, value))
                {
                    return;
                }
                _cmdOk = value;
                OnPropertyChanged(nameof(CmdOk));
            }
        }

        private bool _isOk;
        public bool IsOk
        {
            get { return _isOk; }
            set
            {
                if(_isOk!=value)
                {
                    _isOk = value;
                    OnPropertyChanged(nameof(IsOk));
                }

                // This runs outside the change check, so every assignment of true starts the task,
                // even if IsOk was already true.
                if(_isOk)
                {
                    //build task parameters and start task
                    StartParameters param = new StartParameters();

                    if(IsStartChecked)
                    {
                        // The date comes from StartDate and the time of day from StartTime. The
                        // built value has Unspecified kind, so ToUniversalTime treats it as local
                        // time; in a UTC+2 zone, 08:00 local becomes 06:00 UTC.
                        param.StartTime = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, StartTime.Hour, StartTime.Minute, StartTime.Second).ToUniversalTime();
                    }
                    else
                    {
                        // A null bound leaves that side of the range open.
                        param.StartTime = null;
                    }

                    if (IsEndChecked)
                    {
                        param.EndTime = new DateTime(EndDate.Year, EndDate.Month, EndDate.Day, EndTime.Hour, EndTime.Minute, EndTime.Second).ToUniversalTime();
                    }
                    else
                    {
                        param.EndTime = null;
                    }

                    // The bound controls are disabled before Start is called, so the range cannot
                    // be edited while the task runs.
                    IsProgressBarVisible = Visibility.Visible;
                    IsEnabledAllControls = false;
                    _dbDeleteTask.Start(param);
                }
            }
        }

        private bool _isDone;
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone == value)
                {
                    return;
                }

                _isDone = value;
                OnPropertyChanged(nameof(IsDone));
            }
        }

        private Visibility _isProgressBarVisible;
        public Visibility IsProgressBarVisible
        {
            get { return _isProgressBarVisible; }
            set
            {
                if(_isProgressBarVisible == value)
                {
                    return;
                }

                _isProgressBarVisible = value;
                OnPropertyChanged(nameof(IsProgressBarVisible));
            }
        }

        public Visibility IsWarningVisible
        {
            get
            {
                // Visible when either bound is enabled, and Hidden only when both are off.
                if (IsEndChecked || IsStartChecked)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        private int _progressBarPercentage;
        public int ProgressBarPercentage
        {
            get { return _progressBarPercentage; }
            set
            {
                if (_progressBarPercentage == value)
                {
                    return;
                }

                _progressBarPercentage = value;
                OnPropertyChanged(nameof(ProgressBarPercentage));
            }
        }

        private bool _isEnabledAllControls;
        public bool IsEnabledAllControls
        {
            get { return _isEnabledAllControls; }
            set
            {
                if (_isEnabledAllControls == value)
                {
                    return;
                }

                _isEnabledAllControls = value;
                OnPropertyChanged(nameof(IsEnabledAllControls));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Called by the window's closing handler after the user confirms closing during a running
        /// task.
        /// </summary>
        public void AbortTask()
        {
            _dbDeleteTask.Abort();
        }

        public bool IsTaskRunning()
        {
            // Only the Running state counts, so in any other state the window closes without
            // asking.
            return _dbDeleteTask.CurrentState == StatesEnum.Running;
        }
        #endregion
    }
}
