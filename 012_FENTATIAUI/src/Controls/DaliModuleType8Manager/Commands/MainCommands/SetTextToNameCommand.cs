/*
 * Replaces the name of every checked ballast row with the view model's EditedSignalName. The
 * command is enabled whenever it holds a view model. The constructor subscribes to PropertyChanged
 * so IsWorking changes re-raise CanExecuteChanged on the captured dispatcher. DeregisterEvents
 * removes that subscription so the view model no longer refers to the command.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class SetTextToNameCommand : ICommand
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

        public SetTextToNameCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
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
            // Only IsWorking is relayed; CanExecute reads no other view model state.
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
            foreach (var ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.IsChecked))
            {
                // Every checked row gets the same text and loses its previous name; unchecked rows
                // keep theirs.
                ballast.Name = _ucDaliModuleType8ViewModel.EditedSignalName;
            }
        }
    }
}
