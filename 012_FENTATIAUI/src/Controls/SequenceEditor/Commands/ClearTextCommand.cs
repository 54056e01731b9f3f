/*
 * Clears the sequence editor's text filter by setting Filter to an empty string. Availability
 * comes from AvailableSignals and IsVisibleButton, while change notifications follow the filter
 * text: _canExecute remembers whether Filter was non-empty, and CanExecuteChanged is raised only
 * when that flips.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class ClearTextCommand : ICommand
    {
        private readonly SequenceEditorViewModel _viewModel;

        private bool _canExecute;

        public bool CanExecute(object parameter)
        {
            if (_viewModel == null)
            {
                return false;
            }

            return _viewModel.AvailableSignals != null && _viewModel.IsVisibleButton;

        }

        public event EventHandler CanExecuteChanged;

        public ClearTextCommand(SequenceEditorViewModel sequenceEditorViewModel)
        {
            _canExecute = false;
            _viewModel = sequenceEditorViewModel;

            _viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

       

        /// <summary>
        /// Runs on every view-model property change; for example, typing a second character keeps
        /// the state true and raises nothing.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var newState = !string.IsNullOrEmpty(_viewModel.Filter);

            if (_canExecute == newState)
            {
                return;
            }

            _canExecute = newState;

            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            _viewModel.Filter = string.Empty;
        }
    }
}
