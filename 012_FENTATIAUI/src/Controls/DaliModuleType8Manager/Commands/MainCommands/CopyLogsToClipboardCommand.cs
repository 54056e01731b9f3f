/*
 * Copies the view model's status log to the clipboard as text, one entry per line. The command is
 * enabled whenever it holds a view model. The constructor subscribes to PropertyChanged so an
 * IsWorking change re-raises CanExecuteChanged on the captured dispatcher, and DeregisterEvents
 * removes that subscription.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class CopyLogsToClipboardCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }
            return true;
        }

        public CopyLogsToClipboardCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF Application object, falls back to the dispatcher of the constructing
            // thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= _ucDaliModuleType8ViewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _ucDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(UcDaliModuleType8ViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Starts empty, so an empty StatusLog passes an empty string to Clipboard.SetText.
            string copyText = string.Empty;
            foreach (var status in _ucDaliModuleType8ViewModel.StatusLog)
            {
                // Each entry's Value is followed by Environment.NewLine, so the text also ends
                // with one; entries A and B give A, newline, B, newline.
                copyText += status.Value + Environment.NewLine;
            }
            // The WPF Clipboard must be used from an STA thread, which holds when the command is
            // run from the view's UI thread.
            Clipboard.SetText(copyText);
        }
    }
}
