using System;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DisasterRecovery.Commands;

namespace FENTATIA.UI.Controls.DisasterRecovery
{
    /// <summary>
    /// The logs panel: the controller's backup log and the log of the backup that is running, which
    /// the main view model fills from the controller's replies.
    /// </summary>
    public class UcPanelLogsViewModel : UcPanelViewModelBase
    {
        private bool _disasterEnableOp;

        public UcPanelLogsViewModel()
        {
            LogSource = new AsyncObservableCollection<RowLogViewModel>();
            LogSourceRun = new AsyncObservableCollection<RowLogViewModel>();
            RefreshLogsCommand = new RefreshLogsCommand(this);
            RefreshLogsRunCommand = new RefreshLogsRunCommand(this);
        }

        public AsyncObservableCollection<RowLogViewModel> LogSource { get; }

        public AsyncObservableCollection<RowLogViewModel> LogSourceRun { get; }

        public System.Windows.Input.ICommand RefreshLogsCommand { get; }

        public System.Windows.Input.ICommand RefreshLogsRunCommand { get; }

        /// <summary>
        /// The panel's refresh timer, as the other panels have; the window stops it on closing.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();

        public bool DisasterEnableOp
        {
            get => _disasterEnableOp;
            set
            {
                if (_disasterEnableOp == value)
                    return;
                _disasterEnableOp = value;
                OnPropertyChanged(nameof(DisasterEnableOp));
            }
        }
    }

    /// <summary>
    /// One row of a log grid.
    /// </summary>
    public class RowLogViewModel
    {
        public DateTime DateStart { get; set; }

        public DateTime DateFinish { get; set; }

        public string Operation { get; set; }

        public string Name { get; set; }

        public string Size { get; set; }

        public string Progress { get; set; }

        public string Status { get; set; }

        public string ErrorDesc { get; set; }

        public string StoragePath { get; set; }
    }
}
