/*
 * Runs the work behind the upgrade dialog. Upgrade starts a BackgroundWorker whose OnBw marks the
 * installation as busy and calls CheckUpdateHelper.StartUpgrader. It then calls CloseSxTool, which
 * waits on the UI thread for a process named UwpToolUpgrader and shuts the application down. While
 * the worker runs, percentages from the static DownloadManager's FeedbackDownload event are passed
 * to the dispatcher and shown through ProgressBarContent and ProgressBarValue. BwCompleted writes
 * the final 100% and releases the event subscription held in _idEvt. The bindable properties raise
 * PropertyChanged only when their value actually changes.
 */
namespace FENTATIA.UI.Controls.CheckUpdate
{
	#region Using Directives
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.CheckUpdate.Commands;
using FENTATIA.UI.Extensions;
using FENTATIA.UwpRemoteClients;


	#endregion Using Directives

	public class CheckUpdateViewModel : BaseViewModel
	{
		#region Private Members

		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		private readonly BackgroundWorker _bw;
		/// <summary>
		/// Subscription id passed to EventSrv.UnSubscribe when the worker completes.
		/// </summary>
		private int _idEvt;
		/// <summary>
		/// Highest percentage shown so far, starting at 0; feedback that does not exceed it is
		/// dropped, so the bar only moves forward.
		/// </summary>
		private int _downloadProgress;
		#endregion Private Members

		#region Public Members

	        public CloseParentWindow OnCloseParentWindow;
	        private string _releaseNotesMarkdown;
	        #region Properties

	        public string ReleaseNotesMarkdown
	        {
		        get { return _releaseNotesMarkdown; }
		        set
		        {
			        // The ordinal comparison means a call with identical text raises no
			        // notification; the other setters follow the same pattern.
			        if (string.Equals(_releaseNotesMarkdown, value, StringComparison.Ordinal)) return;
			        _releaseNotesMarkdown = value;
			        OnPropertyChanged();
		        }
	        }

	        private string _fullVersionString;

	        public string FullVersionString
	        {
		        get { return _fullVersionString; }
		        set
		        {
			        if (string.Equals(_fullVersionString, value, StringComparison.Ordinal)) return;
			        _fullVersionString = value;
			        OnPropertyChanged();
		        }
	        }

	        private string _buildDateString;

	        public string BuildDateString
	        {
		        get { return _buildDateString; }
		        set
		        {
			        if (string.Equals(_buildDateString, value, StringComparison.Ordinal)) return;
			        _buildDateString = value;
			        OnPropertyChanged();
		        }
	        }

	        private string _lblNewVersionAvailable;

	        public string LblNewVersionAvailable
	        {
		        get { return _lblNewVersionAvailable; }
		        set
		        {
			        if (string.Equals(_lblNewVersionAvailable, value, StringComparison.Ordinal)) return;
			        _lblNewVersionAvailable = value;
			        OnPropertyChanged();
		        }
	        }

	        private Dispatcher Dispatcher { get; }


	        private bool _isUpgrading;

	        public bool IsUpgrading
	        {
		        get { return _isUpgrading; }
		        set
		        {
			        if (_isUpgrading == value) return;
			        _isUpgrading = value;
			        // ProgressBarVisibility has no setter of its own, so its change is announced
			        // here, where the value it is computed from changes.
			        OnPropertyChanged("ProgressBarVisibility");
			        OnPropertyChanged("IsUpgrading");
		        }
	        }

	        private string _progressBarContent;

	        public string ProgressBarContent
	        {
		        get { return _progressBarContent; }
		        set
		        {
			        if (string.Equals(_progressBarContent, value, StringComparison.Ordinal)) return;
			        _progressBarContent = value;
			        OnPropertyChanged();
		        }
	        }

	        private int _progressBarValue;

	        public int ProgressBarValue
	        {
		        get { return _progressBarValue; }
		        set
		        {
			        if (_progressBarValue == value) return;
			        _progressBarValue = value;
			        OnPropertyChanged();
		        }
	        }

	        public Visibility ProgressBarVisibility
	        {
		        get
		        {
			        return IsUpgrading ? Visibility.Visible : Visibility.Collapsed;
		        }
	        }

	        private ICommand _cancelCmd;
			public ICommand CancelCmd
			{
				get { return _cancelCmd; }
				set
				{
					if (Equals(_cancelCmd, value)) return;
					_cancelCmd = value;
					OnPropertyChanged();
				}
			}

	        private ICommand _confirmCmd;
			public ICommand ConfirmCmd
			{
				get { return _confirmCmd; }
				set
				{
					if (Equals(_confirmCmd, value)) return;
					_confirmCmd = value;
					OnPropertyChanged();
				}
			}


        #endregion Properties

#endregion Public Members
#region Private Members
#region Properties

        /// <summary>
        /// Both are looked up again on each access rather than stored in a field.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
        private static IEventService EventSrv => FactoryEventService.GetEventService();
        #endregion Properties
#endregion Private Members

#region Public Members
#region Properties

        public Model.Helpers.CheckUpdate.CheckUpdateHelper CheckUpdateHelper => Model.Helpers.CheckUpdate.CheckUpdateHelper.Instance;

        #endregion Properties
#region Constructors
        public CheckUpdateViewModel()
        {
            _downloadProgress = 0;
            // The handler is attached to a static member, so DownloadManager keeps a reference to
            // this instance.
            Model.Helpers.CheckUpdate.CheckUpdateHelper.DownloadManager.FeedbackDownload += DownloadManager_FeedbackDownload;
            CancelCmd = new CancelCommand(this);
            ConfirmCmd = new ConfirmCommand(this);
            // When no WPF Application exists, the dispatcher of the thread running the constructor
            // is used instead.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _bw = new BackgroundWorker();
            _bw.DoWork += OnBw;
            _bw.RunWorkerCompleted += BwCompleted;
        }

        /// <summary>
        /// Percent 100 is skipped because BwCompleted writes it, and values at or below the last
        /// one shown are ignored. Example: feedback of 10, 40, 30, 100 shows 10% and then 40%; 30
        /// and 100 change nothing here.
        /// </summary>
        private void DownloadManager_FeedbackDownload(Object sender, RemoteClientStateChangedEventArgs e)
        {
	        if (e.Percentage == 100) return;
            if (e.Percentage <= _downloadProgress) return;
            // The bound properties and _downloadProgress are all updated inside the same
            // dispatched action.
            Dispatcher.InvokeIfRequired(() =>
	        {
		        var newPerc = e.Percentage;
		        ProgressBarContent = $"{newPerc}%";
		        ProgressBarValue = newPerc;
                _downloadProgress = newPerc;
	        }, DispatcherPriority.Normal);
        }

#endregion Constructors

#endregion Public Members

        /// <summary>
        /// Raised by the BackgroundWorker after OnBw returns. OnBw catches its own exceptions, so
        /// this also runs after a failed upgrade, and the bar ends at 100% in either case.
        /// </summary>
        private void BwCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressBarContent = 100 + "%";
            ProgressBarValue = 100;
            EventSrv.UnSubscribe(_idEvt);
			
        }

        #region Public Members
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
        /// second call during an upgrade fails rather than queuing.
        /// </summary>
        public void Upgrade()
        {
	        _bw.RunWorkerAsync();
        }
		#endregion Public Members

		#region Private Members
		#region Methods
        /// <summary>
        /// Runs on the worker thread. It resets the bar to 0%, marks the installation busy and sets
        /// IsUpgrading, so the progress bar becomes visible before the upgrader starts.
        /// </summary>
        private void OnBw(object sender, DoWorkEventArgs e)
        {
            ProgressBarContent = 0 + "%";
            ProgressBarValue = 0;
            CurrInstallation.IsTaskInProgress = true;
	        IsUpgrading = true;
            try
            {
                CheckUpdateHelper.StartUpgrader();
                CloseSxTool();
	           
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and the "UI" tag and is not
                // rethrown, so the worker completes without an error.
                _logger.AddError(string.Format("{0}, Exception: {1} ",
                    MethodBase.GetCurrentMethod().Name, ex), new[] { "UI" }, null);
			}
	        finally
	        {

		        CurrInstallation.IsTaskInProgress = false;
		        IsUpgrading = true;
		        CurrInstallation.IsTaskInProgress = false;
		        // Mouse.OverrideCursor is UI state, so it is cleared through the dispatcher; this
		        // removes the wait cursor set by CloseSxTool.
		        Dispatcher.InvokeIfRequired(() =>
		        {
			        Mouse.OverrideCursor = null;
		        }, DispatcherPriority.Normal);
			}
		}

        /// <summary>
        /// Does all its work inside one dispatched action. It shows the wait cursor and polls for a
        /// process named UwpToolUpgrader until one appears or 30 seconds pass. It then shuts the
        /// application down in both cases, and the polling holds the UI thread for that whole time.
        /// </summary>
        private void CloseSxTool()
        {
	       
				Dispatcher.InvokeIfRequired(() =>
					{
						Mouse.OverrideCursor = Cursors.Wait;
						var maxDate = DateTime.Now.AddSeconds(30);
						var toolUpgraderProcStartFound = false;
						do
						{
							toolUpgraderProcStartFound = Process.GetProcessesByName("UwpToolUpgrader").Any();
						} while (toolUpgraderProcStartFound == false && DateTime.Now < maxDate);
						Application.Current.Shutdown();
					},
					DispatcherPriority.Normal);

        }
		#endregion Methods
		#endregion Private Members
	}
}
