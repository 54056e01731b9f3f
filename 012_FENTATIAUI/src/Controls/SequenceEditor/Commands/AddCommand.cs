/*
 * Appends copies of the selected available signals to the sequence list, numbered after its
 * highest ordinal. Each copy becomes the selected sequence item as it is added, so the last one
 * stays selected, and the view is refreshed once at the end. The command is available whenever
 * available signals exist, and it re-announces that on each change to that collection.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class AddCommand : ICommand
    {
        private readonly SequenceEditorViewModel _viewModel;

        public bool CanExecute(object parameter)
        {
            if (_viewModel == null)
            {
                return false;
            }

            return _viewModel.AvailableSignals != null && _viewModel.AvailableSignals.Any();
        }

        public event EventHandler CanExecuteChanged;

        public AddCommand(SequenceEditorViewModel sequenceEditorViewModel)
        {
            _viewModel = sequenceEditorViewModel;

            _viewModel.AvailableSignals.CollectionChanged += OnSelectedAvailableItemsCollectionChanged;
        }

        private void OnSelectedAvailableItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
            // With a highest ordinal of 5 and two selected items, the copies get 6 and 7.
            var epoch = _viewModel.GetMaxOrdinal() + 1;

            foreach (var itemViewModel in _viewModel.SelectedAvailableItems)
            {
                var cpy = itemViewModel.GetCopy();

                cpy.Ordinal = epoch++;

                _viewModel.SelectedSequenceItem = cpy;

                _viewModel.SequenceList.Add(cpy);
            }

            _viewModel.SequenceViewSource.View.Refresh();
        }
    }
}
