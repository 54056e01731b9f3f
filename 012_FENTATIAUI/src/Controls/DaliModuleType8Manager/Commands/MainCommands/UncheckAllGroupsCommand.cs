/*
 * Supplies a command that clears all sixteen group flags on every ballast row whose IsChecked is
 * set; it is the opposite of the check-all command. The constructor captures a dispatcher and
 * subscribes to the view model's PropertyChanged. An IsWorking change then re-raises
 * CanExecuteChanged through that dispatcher. DeregisterEvents must be called to detach the
 * handler, since until then the view model's event keeps the command reachable.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class UnCheckAllGroupsCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// Captured once at construction so CanExecuteChanged is raised through this dispatcher.
        /// </summary>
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

        public UnCheckAllGroupsCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            // Without a WPF Application object, falls back to the dispatcher of the thread that
            // builds the command.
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
            // Only IsWorking is relayed; CanExecute reads nothing from the view model beyond the
            // null check.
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
                // Rows with IsChecked false keep their flags. The chained assignment sets Group16
                // to false first and each lower group from that result, ending with Group1.
                ballast.Group1 = ballast.Group2 = ballast.Group3 = ballast.Group4 = ballast.Group5 = ballast.Group6 = ballast.Group7 = ballast.Group8 = ballast.Group9 = ballast.Group10 = ballast.Group11 = ballast.Group12 = ballast.Group13 = ballast.Group14 = ballast.Group15 = ballast.Group16 = false;
            }
        }
    }
}
