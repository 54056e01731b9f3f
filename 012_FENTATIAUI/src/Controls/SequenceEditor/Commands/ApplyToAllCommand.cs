/*
 * Copies the timing, value range and action settings of the selected sequence item onto every
 * sequence item that shares its part number, the selected item included. The command is available
 * while an item is selected and the list is not empty. It re-announces availability on every list
 * change and on every property change of the view model, whatever the property.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SequenceEditor.Commands
{
    public class ApplyToAllCommand : ICommand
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

        public ApplyToAllCommand(SequenceEditorViewModel sequenceEditorViewModel)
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

            // The matching items are collected with ToList before any field is written, so the
            // loop works on a fixed set; items with a different part number are left untouched.
            var allSpecialItems = _viewModel.SequenceList.Where(e => e.PartNumber == selectedItem.PartNumber).ToList();

            foreach (var item in allSpecialItems)
            {
                item.DelayHours = selectedItem.DelayHours;

                item.DelayMinutes = selectedItem.DelayMinutes;

                item.DelaySeconds = selectedItem.DelaySeconds;

                item.MaxValue = selectedItem.MaxValue;
                item.MinValue = selectedItem.MinValue;

                // Roller limits are separate fields from the plain min and max and are copied on
                // their own.
                item.MinValueForRoller = selectedItem.MinValueForRoller;
                item.MaxValueForRoller = selectedItem.MaxValueForRoller;

                item.Action = selectedItem.Action;

                item.ActionMovement = selectedItem.ActionMovement;
                item.ActionTilting = selectedItem.ActionTilting;

                item.ActionLabel = selectedItem.ActionLabel;
            }
        }
    }
}
