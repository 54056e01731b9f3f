/*
 * Command that clears the selection flag on every checked sensor module.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class DeSelectAllCommand : System.Windows.Input.ICommand {
        private readonly UcCarPark8ViewModel _carPark8ManagerViewModel;
        /// <summary>
        /// Captured at construction: the application's dispatcher when an Application exists,
        /// otherwise the dispatcher of the constructing thread. It is only exposed to derived
        /// classes through Dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        /// <summary>
        /// Enabled while no work is running. Unlike the copy commands, it does not require any
        /// checked module.
        /// </summary>
        public bool CanExecute(object parameter) {
            if (_carPark8ManagerViewModel == null) {
                return false;
            }

            return _carPark8ManagerViewModel.IsNotWorking;
        }

        public DeSelectAllCommand(UcCarPark8ViewModel carParkDiagnosticManagerViewModel) {
            _dispatcher = (System.Windows.Application.Current != null) ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _carPark8ManagerViewModel = carParkDiagnosticManagerViewModel;
            _carPark8ManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _carPark8ManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Only the IsWorking property name triggers a re-check, since CanExecute depends on
        /// nothing else.
        /// </summary>
        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("IsWorking")) {
                if (CanExecuteChanged != null) {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Iterates a ToList copy, so the loop is unaffected if clearing IsSelected changes the
        /// CheckedModules collection.
        /// </summary>
        public void Execute(object parameter) {
            _carPark8ManagerViewModel.CheckedModules.ToList().ForEach(delegate (SensorData sensorData) {
                sensorData.IsSelected = false;
            }
            );
        }
    }
}
