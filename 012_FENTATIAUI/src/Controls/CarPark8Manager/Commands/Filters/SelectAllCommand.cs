/*
 * Command that marks every non-location sensor source as selected. It is always enabled for a
 * constructed instance.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class SelectAllCommand : System.Windows.Input.ICommand {
        private readonly UcCarPark8ViewModel _carPark8ManagerViewModel;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            if (_carPark8ManagerViewModel == null) {
                return false;
            }

            return true;
        }

        public SelectAllCommand(UcCarPark8ViewModel carParkDiagnosticManagerViewModel) {
            _carPark8ManagerViewModel = carParkDiagnosticManagerViewModel;
            _carPark8ManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _carPark8ManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// On an IsWorking change, CanExecuteChanged is raised synchronously through the dispatcher
        /// of the thread that raised the change.
        /// </summary>
        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IsWorking") && System.Windows.Threading.Dispatcher.CurrentDispatcher != null) { 
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(new Action(() => {
                    if (CanExecuteChanged != null) {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }
                ));
            }
        }

        /// <summary>
        /// LockEventsForCheckedModuels is set around the loop, and the checked-module count is
        /// refreshed once afterwards by UpdateNumberOfCheckedModules. The unlock comes before that
        /// refresh.
        /// </summary>
        public void Execute(object parameter) {
            _carPark8ManagerViewModel.LockEventsForCheckedModuels = true;

            // Get all modules
            foreach (SensorData module in _carPark8ManagerViewModel.SensorSources.Where(p => p.IsSelected == false && p.IsLocation == false)) {
                module.IsSelected = true;
            }

            _carPark8ManagerViewModel.LockEventsForCheckedModuels = false;
            _carPark8ManagerViewModel.UpdateNumberOfCheckedModules();
        }
    }
}
