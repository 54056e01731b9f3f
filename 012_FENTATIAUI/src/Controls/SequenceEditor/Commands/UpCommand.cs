/*
 * Moves the selected sequence item up by one ordinal. It is enabled while an item is selected and
 * the list is non-empty, and it re-checks on every list change and every view model property
 * change. Execute shifts the ordinals, then hands the result to Reorder.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class UpCommand : ICommand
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

        public UpCommand(SequenceEditorViewModel sequenceEditorViewModel)
        {
            _viewModel = sequenceEditorViewModel;

            _viewModel.SequenceList.CollectionChanged += OnSelectedSequenceListCollectionChanged;
            _viewModel.PropertyChanged += ViewModelOnPropertyChanged;

        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        private void OnSelectedSequenceListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            var selectedItem = _viewModel.SelectedSequenceItem;
            var selectedSequenceList = _viewModel.SequenceList;
            // With ordinals 1,2,3 and item 3 selected, the target is 2. Items 2 and 3 become 3 and
            // 4, and the selected item then takes 2. For the first item the target is 0, so the
            // order stays unchanged.
            var targetItemOrdinal = selectedItem.Ordinal - 1;

            // ToList takes a snapshot before any ordinal is modified.
            foreach (var item in selectedSequenceList.Where(i => i.Ordinal >= targetItemOrdinal).OrderBy(i => i.Ordinal).ToList())
            {
                item.Ordinal = item.Ordinal + 1;
            }

            selectedItem.Ordinal = targetItemOrdinal;

            _viewModel.Reorder();

        }
    }
}
