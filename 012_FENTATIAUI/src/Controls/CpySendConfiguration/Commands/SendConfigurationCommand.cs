/*
 * Starts a download of the copy configuration on a worker thread and keeps the command disabled
 * while the view model reports work in progress. Execute raises IsWorking and IsDownloading before
 * the thread starts. A PropertyChanged for either flag makes the command raise CanExecuteChanged
 * on its dispatcher, and CanExecute then reads both flags again. The request is a token built by
 * TokenFactory and handed to the CpyDataManager instance.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.CpyDataManager;
using FENTATIA.UI.Controls.CpySendConfiguration;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.CpySendConfiguration.Commands
{

    /// <summary>
    /// This class is a command handler for the send configuration command
    /// </summary>
    public class SendConfigurationCommand : ICommand
    {
        #region Fields

        private readonly UcCpySendConfigurationViewModel _cpySendConfigurationViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dispatcher.
        /// </summary>
        /// <value>The dispatcher.</value>
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #endregion

        #region Constructors

        public SendConfigurationCommand(UcCpySendConfigurationViewModel cpySendConfigurationViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _cpySendConfigurationViewModel = cpySendConfigurationViewModel;

            // This subscription is what lets the command's enabled state follow the view model's
            // working flags.
            _cpySendConfigurationViewModel.PropertyChanged += _cpySendConfigurationViewModel_PropertyChanged;
        }

        #endregion

        #region Private Methods

        private void _cpySendConfigurationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two flags that CanExecute reads trigger a re-query. The event is raised
            // through InvokeIfRequired on the stored dispatcher, so listeners receive it on that
            // dispatcher's thread.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsDownloading"))
                Dispatcher.InvokeIfRequired(new Action(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                }), DispatcherPriority.Normal);

        }

        #endregion

        #region Public Methods

        #region ICommand methods

        public bool CanExecute(object parameter)
        {
            if (_cpySendConfigurationViewModel == null)
                return false;
            // Example: IsWorking false and IsDownloading false gives true; if either flag is true,
            // the result is false.
            return !_cpySendConfigurationViewModel.IsWorking && !_cpySendConfigurationViewModel.IsDownloading;
        }

        public void Execute(object parameter)
        {
            // Both flags are set before the thread starts, so the command already reports itself
            // not executable when the download begins.
            _cpySendConfigurationViewModel.IsWorking = true;
            _cpySendConfigurationViewModel.IsDownloading = true;

            // A new Thread is a foreground thread by default, so the process keeps running until
            // ProcessToken returns.
            System.Threading.Thread thread = new System.Threading.Thread(ThreadExecution);
            thread.Start();
        }



        private void ThreadExecution()
        {
            CpyDataManager.Instance.ProcessToken(TokenFactory.DownloadCpyConfigurationTokenRequest());

        }


        #endregion

        #endregion

    }
}
