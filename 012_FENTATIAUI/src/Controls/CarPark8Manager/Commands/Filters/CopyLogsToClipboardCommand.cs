/*
 * Copies every log line in LogText to the clipboard. It is enabled whenever a view model exists,
 * and every view model property change raises CanExecuteChanged until DeregisterEvents removes the
 * handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.CarPark8Manager.Commands.Filters {
    public class CopyLogsToClipboardCommand : ICommand {
        private string _filterText = string.Empty;
        private readonly UcCarPark8ViewModel _carPark8ManagerViewModel;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) {
            return _carPark8ManagerViewModel != null;
        }

        public CopyLogsToClipboardCommand(UcCarPark8ViewModel diagnosticManagerViewModel) {
            _carPark8ManagerViewModel = diagnosticManagerViewModel;
            _carPark8ManagerViewModel.PropertyChanged += _carPark8ManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents() {
            _carPark8ManagerViewModel.PropertyChanged -= _carPark8ManagerViewModel_PropertyChanged;
        }

        private void _carPark8ManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (CanExecuteChanged != null) {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only the string Value of each entry is used; the bool key is ignored. A newline follows
        /// every line, including the last: entries "a" and "b" give "a", newline, "b", newline. An
        /// empty LogText passes an empty string to SetText.
        /// </summary>
        public void Execute(object parameter) {
            string message = string.Empty;

            _carPark8ManagerViewModel.LogText.ToList().ForEach(delegate (System.Collections.Generic.KeyValuePair<bool, string> keyPair) {
                message += keyPair.Value + System.Environment.NewLine;
            }
            );

            Clipboard.SetText(message);
        }
    }
}
