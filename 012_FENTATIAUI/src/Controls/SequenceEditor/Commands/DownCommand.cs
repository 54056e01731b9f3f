/*
 * Moves the selected sequence item one place later by rewriting ordinals and then asking the view
 * model to reorder. It is available while an item is selected and the list is not empty,
 * re-checked on each list change and each view-model property change.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class DownCommand : ICommand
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

        public DownCommand(SequenceEditorViewModel sequenceEditorViewModel)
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
            var items = _viewModel.SequenceList;

            // targetItemOrdinal is the item that follows the selection; everything after it is
            // pushed back one so the selection can take the slot behind it.
            var targetItemOrdinal = selectedItem.Ordinal + 1;

            foreach (var item in items.Where(item => item.Ordinal > targetItemOrdinal).OrderBy(i => i.Ordinal).ToList())
            {
                item.Ordinal += 1;
            }

            // With ordinals 1,2,3,4 and 2 selected, 4 becomes 5 and the selection becomes 4,
            // giving 1,3,4,5 with a gap at 2 before Reorder runs; a selected last item at 4
            // becomes 6.
            selectedItem.Ordinal = targetItemOrdinal + 1;

            _viewModel.Reorder();
        }
    }
}
