/*
 * Command that empties the view model's LogText collection. It is enabled whenever a view model
 * was supplied.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.Events;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class ClearLogsCommand : ICommand {
        private string _filterText = string.Empty;
        private readonly UcCarPark8ViewModel _carPark8ViewModel;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            return _carPark8ViewModel != null;
        }

        public ClearLogsCommand(UcCarPark8ViewModel carPark8ViewModel) {
            _carPark8ViewModel = carPark8ViewModel;
            _carPark8ViewModel.PropertyChanged += _carPark8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _carPark8ViewModel.PropertyChanged -= _carPark8ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Raises CanExecuteChanged on every property change of the view model, whatever its name.
        /// DeregisterEvents must be called to remove this subscription, or the view model keeps
        /// calling into this command.
        /// </summary>
        private void _carPark8ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (CanExecuteChanged != null) {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter) {
            _carPark8ViewModel.LogText.Clear();
        }
    }
}
