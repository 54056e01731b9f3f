/*
 * Moves the selected ballast to the row whose RowNumber equals the view model's MoveToValue,
 * leaving the actual move to the view model. The constructor subscribes to the view model's
 * PropertyChanged event, and the handler raises CanExecuteChanged through the captured dispatcher
 * for five property names. Call DeregisterEvents to detach the command. Holding Ctrl when Execute
 * runs selects MoveRowWithShift; otherwise SwapRow is used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
    public class MoveToRowCommand : ICommand
    {
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Enabled only when there is a current module, no discovery is running and a row is
        /// selected; IsWorking and IsControllerConnected trigger a re-check but are not part of
        /// this test.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
                return false;
            return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_ucDaliModuleType8ViewModel.IsInDiscovery && _ucDaliModuleType8ViewModel.SelectedBallast != null;
        }

        public MoveToRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Save the ViewModel when the class is constructed.
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;

            // Listen to the PropertyChanged event on the ViewModel. We use this to
            // determine when to Fire or CanExecuteChanged
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Check if the event is for IsWorking, CurrentSelectedModule, IsControllerConnected, IsInDiscovery, SelectedBallast; if so Fire(CanExecuteChanged)

            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule") || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("IsInDiscovery") || e.PropertyName.Equals("SelectedBallast"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                });
            }
        }

        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.SelectedBallast != null)
            {
                // This command matches on RowNumber, not on Index as the up and down commands do.
                // SingleOrDefault yields null when no row matches, and that null is passed on
                // unchanged; it throws InvalidOperationException when several rows share the
                // number.
                var destBallast = _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.RowNumber == _ucDaliModuleType8ViewModel.MoveToValue).SingleOrDefault();
                // The Ctrl state, left or right key, is read from the keyboard at the moment
                // Execute runs.
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                {
                    _ucDaliModuleType8ViewModel.MoveRowWithShift(_ucDaliModuleType8ViewModel.SelectedBallast, destBallast);
                }
                else
                    _ucDaliModuleType8ViewModel.SwapRow(_ucDaliModuleType8ViewModel.SelectedBallast, destBallast);
            }
        }
    }
}
