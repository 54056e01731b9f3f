/*
 * Deletes the grid rows currently selected in the view model. It takes them out of both the
 * displayed row list and the function item's stored consumed signals, and closes the gap in the
 * ordinals. Any change to the row collection raises CanExecuteChanged. CanExecute only checks that
 * a view model was supplied.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.UwpSignalGridMzc.Commands
{
    public class PressDeleteCommand : ICommand
    {
        /// <summary>
        /// viewModel di riferimento ove ricavare gli oggetti in lavorazioni
        /// </summary>
        private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModel;

        public PressDeleteCommand(UwpSignalGridMzcViewModel uwpSignalGridViewModel)
        {
            _uwpSignalGridViewModel = uwpSignalGridViewModel;

            _uwpSignalGridViewModel.ConsumedSignalsRowSource.CollectionChanged +=
                OnDiagnosticManagerListCollectionChanged;
        }

        /// <summary>
        /// se cambia la list in global sbagliamo il bind e non si apre la lista dei segnali
        /// per questo utilizzo var globale al viewmodel
        /// </summary>
        private void OnDiagnosticManagerListCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, new EventArgs());
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // se è null allora no action
            return _uwpSignalGridViewModel != null;
        }


        public void Execute(object parameter)
        {
            // The selection is copied first, so the loop works on a fixed list even if
            // SelectedItems changes while rows leave the source.
            foreach (var toRemove in _uwpSignalGridViewModel.SelectedItems.ToList())
            {
                _uwpSignalGridViewModel.ConsumedSignalsRowSource.Remove(toRemove);

                // The removed row is already gone, so only the rows after it shift down. For
                // example, deleting ordinal 2 from rows 1, 2, 3 leaves ordinals 1 and 2.
                foreach (var row in _uwpSignalGridViewModel.ConsumedSignalsRowSource)
                {
                    if (row.Ordinal > toRemove.Ordinal)
                    {
                        row.Ordinal--;
                    }
                }

                ISignal signalToDel = CurrInstallation[toRemove.Uid] as ISignal;
                if (signalToDel != null)
                {
                    // The removed row still holds its original ordinal here, so the stored entry
                    // is removed at the matching position.
                    _uwpSignalGridViewModel.FiSignal.RemoveConsumedSignal(signalToDel, toRemove.Ordinal);
                }
            }
        }

        #region InstallationAccessor

        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        #endregion
    }
}
