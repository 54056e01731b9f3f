/*
 * Feeds the backup log window with two lists: finished log entries and entries still running.
 * Construction and the PanelCommand buttons send requests through the CtrlManager singleton; those
 * sends only dispatch messages. The replies reach LoadData and LoadDataRun, which swap in a new
 * collection and convert each LogInfo into a LogRow. The rows are added through the dispatcher
 * captured at construction, so collection changes happen on that thread.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs
{
    using FENTATIA.UI.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Controls;
    using Dispatcher.Library.Json.Messages;
    using Extensions;
    using Model.CtrlManager;
    using Remote.DisasterRecovery;
    using Remote.DisasterRecovery.MessageBodies;
    using UI.Common;
    using UI.Controls;
    using UI.Helpers;
    using FENTATIA.Extensions;

    public class LogsViewModel : BaseViewModel
    {
        /// <summary>
        /// Captures the dispatcher of the thread that constructs the view model; the load methods
        /// add rows through it.
        /// </summary>
        private readonly Dispatcher ThreadDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        #region Commands

        private PanelCommand panelCmd;
        #endregion

        #region Fields
        private AsyncObservableCollection<LogRow> logs;
        private LogRow currentLog;
        private AsyncObservableCollection<LogRow> logsRun;
        #endregion

        #region Constructor

        /// <summary>
        /// The collections and command are set before InitData sends its requests.
        /// </summary>
        public LogsViewModel()
        {
            this.LogsSource = new AsyncObservableCollection<LogRow>();
            this.LogsRunSource = new AsyncObservableCollection<LogRow>();

            this.PanelCmd = new PanelCommand(this);

            this.InitData();
        }

        #endregion

        #region Commands

        public PanelCommand PanelCmd
        {
            get => this.panelCmd;

            set
            {
                if (Equals(this.panelCmd, value))
                {
                    return;
                }

                this.panelCmd = value;
                this.OnPropertyChanged(nameof(this.PanelCmd));
            }
        }

        #endregion

        internal void InitData()
        {
            // The running-log request is sent before the history request; nothing here waits for
            // either reply.
            this.CommandBackupGetBackupLogsRun();
            this.CommandBackupGetBackupLogs();
        }

        public void LoadDataRun(List<LogInfo> logs)
        {
            if (logs == null)
            {
                return;
            }

            // Replacing the collection raises PropertyChanged, so the grid switches to an empty
            // list before the rows arrive.
            this.LogsRunSource = new AsyncObservableCollection<LogRow>();
            foreach (LogInfo log in logs)
            {
                string serial = log.GetSerialNumber();
                LogRow row = new LogRow()
                {
                    Serial = serial,
                    Storage = log.R,
                    Date = DateTimeExtensions.EpochToLocalTime(log.S),
                    FinishDate = DateTimeExtensions.EpochToLocalTime(log.F),
                    Operation = log.O,
                    FileName = log.N,
                    Size = ByteSizeSuffixHelper.SizeSuffix(ulong.Parse(log.Z), 1),
                    Progress = int.Parse(log.P),
                    Status = log.GetStatus(),
                    ErrorMsg = log.E
                };

                // Each queued action captures its own row. The null check covers the collection
                // being cleared before the action runs.
                this.ThreadDispatcher.InvokeIfRequired(() =>
                {
                    this.LogsRunSource?.Add(row);
                }, DispatcherPriority.Normal);
            }
        }

        public void LoadData(List<LogInfo> logs)
        {
            if (logs == null)
            {
                return;
            }

            // Same flow as LoadDataRun but fills LogsSource; a null argument leaves the current
            // list unchanged.
            this.LogsSource = new AsyncObservableCollection<LogRow>();
            foreach (LogInfo log in logs)
            {
                string serial = log.GetSerialNumber();
                LogRow row = new LogRow
                {
                    Serial = serial,
                    Storage = log.R,
                    Date = DateTimeExtensions.EpochToLocalTime(log.S),
                    FinishDate = DateTimeExtensions.EpochToLocalTime(log.F),
                    Operation = log.O,
                    FileName = log.N,
                    Size = ByteSizeSuffixHelper.SizeSuffix(ulong.Parse(log.Z), 1),
                    Progress = int.Parse(log.P),
                    Status = log.GetStatus(),
                    ErrorMsg = log.E
                };

                this.ThreadDispatcher.InvokeIfRequired(() =>
                {
                    this.LogsSource?.Add(row);
                }, DispatcherPriority.Normal);
            }
        }

        internal void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            // Command strings other than the two cases are ignored.
            switch (cmd)
            {
                case "GetBackupLogs":
                    this.CommandBackupGetBackupLogs();
                    break;

                case "GetBackupLogsRun":
                    this.CommandBackupGetBackupLogsRun();
                    break;
            }
        }

        #region Backup log requests

        /// <summary>
        /// Only sends the request; the reply is handled wherever LoadData is called.
        /// </summary>
        protected void CommandBackupGetBackupLogs()
        {
            IMessage msg = this.DisFactory.DisasterRecoveryGetBackupLogCommandMsg();
            this.CtrlManager.Send(msg);
        }

        protected void CommandBackupGetBackupLogsRun()
        {
            IMessage msg = this.DisFactory.DisasterRecoveryGetBackupLogRunCommandMsg();
            this.CtrlManager.Send(msg);
        }

        /// <summary>
        /// Both properties return shared singletons, so every LogsViewModel sends through the same
        /// manager and factory.
        /// </summary>
        private ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

        protected DisasterRecoveryMessageFactory DisFactory => DisasterRecoveryMessageFactory.Instance;

        #endregion

        #region User members

        public AsyncObservableCollection<LogRow> LogsSource
        {
            get => this.logs;

            set
            {
                if (Equals(this.logs, value))
                {
                    return;
                }

                this.logs = value;
                this.OnPropertyChanged(nameof(this.LogsSource));
            }
        }

        public LogRow CurrentLog
        {
            get => this.currentLog;

            set
            {
                if (Equals(this.currentLog, value))
                {
                    return;
                }

                this.currentLog = value;
                this.OnPropertyChanged(nameof(this.CurrentLog));
            }
        }

        public AsyncObservableCollection<LogRow> LogsRunSource
        {
            get => this.logsRun;

            set
            {
                if (Equals(this.logsRun, value))
                {
                    return;
                }

                this.logsRun = value;
                this.OnPropertyChanged(nameof(this.LogsRunSource));
            }
        }
        #endregion
    }

#region Add custom commands

    /// <summary>
    /// Routes button parameters to LogsViewModel.PanelCmdExecute. CanExecute always returns true,
    /// and CanExecuteChanged is never raised. Execute casts the parameter to string, so a
    /// non-string parameter throws InvalidCastException, while null is ignored downstream.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly LogsViewModel _vm;

        public PanelCommand(LogsViewModel vm)
        {
            this._vm = vm;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this._vm.PanelCmdExecute((string) parameter);
        }
    }

    #endregion
}
