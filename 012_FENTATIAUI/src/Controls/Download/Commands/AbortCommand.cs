/*
 * Lets the user abort a running download. The command is enabled only while the shared download
 * view model reports both IsDownloading and IsProgramming, and it re-evaluates whenever one of
 * four view-model properties changes. Execute sends an abort to the controller through the
 * installation's communication manager, then a cancel message to the remote dispatcher client.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download.Commands
{
    public class AbortCommand : ICommand
    {
        private UcDownloadViewModel _downloadViewModel;

        public event EventHandler CanExecuteChanged;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_downloadViewModel == null)
                return false;

            return _downloadViewModel.IsDownloading && _downloadViewModel.IsProgramming;
        }

        public AbortCommand(UcDownloadViewModel downloadViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application exists,
            // so CanExecuteChanged still has one thread to be raised on.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _downloadViewModel = downloadViewModel;
            _downloadViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these four names can alter the inputs of CanExecute. The event is marshalled to
            // the dispatcher because bound controls must receive it on their own thread.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsDownloading") || e.PropertyName.Equals("IsDone") || e.PropertyName.Equals("IsProgramming"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); });
        }

        public void Execute(object parameter)
        {
            // The local abort goes out first, then the remote cancel. No result from either send
            // is read here.
            var cmd = CommunicationManagerFactory.GetCommand_ControllerAbortTaskConfiguration();
            Installation.GetInstance().CommunicationManager.SendCommand(cmd);

            var message = Remote.Tasks.TaskMessageFactory.GetCancel(0);
            Remote.TcpClients.DispatcherClientFactory.GetRemoteDispatcherClient().Send(message);
        }
    }
}
