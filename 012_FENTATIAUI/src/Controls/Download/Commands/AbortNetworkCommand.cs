/*
 * Aborts the download task for one network. Each network view model owns one instance, tied to
 * itself and to the shared download view model. The command is enabled whenever a download runs
 * and is re-checked when IsWorking or IsDownloading changes. Execute sends the controller abort
 * command addressed to that network's SinAddress.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.Download.DownloadViewModels;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download.Commands
{
    public class AbortNetworkCommand : ICommand
    {
        private UcDownloadViewModel _downloadViewModel;
        private NetworkViewModel _networkViewModel;


        public event EventHandler CanExecuteChanged;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_downloadViewModel == null)
                return false;

            // Unlike the global abort command, this one does not require the programming state.
            return _downloadViewModel.IsDownloading;
        }

        public AbortNetworkCommand(UcDownloadViewModel downloadManagerViewModel, NetworkViewModel networkViewModel)
        {
            // Uses the application dispatcher when one exists, otherwise the constructing
            // thread's, for raising CanExecuteChanged.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _downloadViewModel = downloadManagerViewModel;
            _networkViewModel = networkViewModel;
            _downloadViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsDownloading"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); });
        }

        public void Execute(object parameter)
        {
            // SinAddress is read at execute time, so a later change to the network's address is
            // used.
            Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerAbortTaskConfiguration(_networkViewModel.SinAddress));
        }
    }
}
