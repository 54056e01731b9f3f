/*
 * Removes the selected sequence item and closes the gap in numbering by moving every later item up
 * one ordinal. It is available while an item is selected and the list is not empty, re-checked on
 * each list change and on each view-model property change.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class DeleteCommand : ICommand
    {
        private readonly SequenceEditorViewModel _viewModel;

        public bool CanExecute(object parameter)
        {
            if (_viewModel == null)
            {
                return false;
            }

            return _viewModel.SelectedSequenceItem != null && _viewModel.SequenceList.Any();
        }

        public event EventHandler CanExecuteChanged;

        public DeleteCommand(SequenceEditorViewModel sequenceEditorViewModel)
        {
            _viewModel = sequenceEditorViewModel;

            _viewModel.SequenceList.CollectionChanged += OnSelectedSequenceListCollectionChanged;
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        private void OnSelectedSequenceListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            var selectedItem = _viewModel.SelectedSequenceItem;

            // Only items strictly after the selected one match, so the selected item keeps its
            // ordinal; the query runs lazily inside the loop.
            var items = _viewModel.SequenceList.Where(item => item.Ordinal > selectedItem.Ordinal);

            foreach (var item in items)
            {
                item.Ordinal -= 1;
            }

            // Removal comes after renumbering: ordinals 1,2,3,4 with 2 selected become 1,2,3 once
            // items 3 and 4 are shifted and item 2 is removed.
            _viewModel.SequenceList.Remove(selectedItem);
        }
    }
}
