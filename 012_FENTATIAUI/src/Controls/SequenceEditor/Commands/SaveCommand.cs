/*
 * Exposes a command whose availability follows the sequence list: CanExecute is true only while
 * SequenceList exists and holds at least one item.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class SaveCommand : ICommand
    {
        private readonly SequenceEditorViewModel _viewModel;

        public SaveCommand(SequenceEditorViewModel sequenceEditorViewModel)
        {
            _viewModel = sequenceEditorViewModel;

            // Every change to SequenceList raises CanExecuteChanged so bound controls query
            // CanExecute again; the view model must be non-null and have a SequenceList at
            // construction.
            _viewModel.SequenceList.CollectionChanged += OnSelectedSequenceListCollectionChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void OnSelectedSequenceListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, new EventArgs());
            }
        }

        public void Execute(object parameter)
        {
        }

        public bool CanExecute(object parameter)
        {
            if (_viewModel == null)
            {
                return false;
            }

            return _viewModel.SequenceList != null && _viewModel.SequenceList.Any();
        }
    }
}
