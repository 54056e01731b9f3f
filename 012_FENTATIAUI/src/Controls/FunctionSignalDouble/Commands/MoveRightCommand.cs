/*
 * Moves the selected signals of the first grid into the second grid, mirroring the move-left
 * command. CanExecute needs a current selection in the first grid, and any property change of that
 * grid raises CanExecuteChanged. Execute checks a 10-row limit on the second grid, appends each
 * resolved signal there, and only then removes the same signals from the first grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.FunctionSignalDouble.Commands
{
    public class MoveRightCommand : ICommand
    {
        private readonly FentatiaSignalGridViewModel _fentatiaSignalGridViewModelFirst;
        private readonly FentatiaSignalGridViewModel _fentatiaSignalGridViewModelSecond;
        private readonly UwpFunctionSignalDoubleViewModel _fentatiaFunctionSignalDoubleViewModel;

        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _fentatiaSignalGridViewModelFirst != null && _fentatiaSignalGridViewModelFirst.CurrentSelectedItem != null;
        }

        public MoveRightCommand(FentatiaSignalGridViewModel fentatiaSignalGridViewModelFirst, FentatiaSignalGridViewModel fentatiaSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel fentatiaFunctionSignalDoubleViewModel)
        {
            _fentatiaSignalGridViewModelFirst = fentatiaSignalGridViewModelFirst;
            _fentatiaSignalGridViewModelSecond = fentatiaSignalGridViewModelSecond;
            _fentatiaFunctionSignalDoubleViewModel = fentatiaFunctionSignalDoubleViewModel;
            _fentatiaSignalGridViewModelFirst.PropertyChanged += OnFentatiaSignalGridViewModelFirstCollectionChanged;
        }

        private void OnFentatiaSignalGridViewModelFirstCollectionChanged(object sender, PropertyChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // The snapshot is taken with ToList before any change, so the removal loop walks the
            // original selection however the live selection changes.
            var conSignal = _fentatiaSignalGridViewModelFirst.SelectedItems.ToList();
            // With 6 rows already in the second grid, 4 selected signals give 10 and move, while 5
            // give 11 and nothing moves.
            if (conSignal.Count() + _fentatiaSignalGridViewModelSecond.ConsumedSignalsRowSource.Count() > 10)
            {
                return;
            }

            foreach (var item in _fentatiaSignalGridViewModelFirst.SelectedItems)
            {
                var signal = CurrInstallation[item.Uid] as ISignal;
                if (signal != null)
                {
                    // Each added signal takes the position after the second grid's current
                    // consumed count, so consecutive adds land at count+1, count+2 and so on. Uids
                    // that don't resolve to an ISignal are skipped.
                    _fentatiaSignalGridViewModelSecond.AddConsumedSignal(signal, (_fentatiaSignalGridViewModelSecond.FiSignal.ConsumedSignalsCount() + 1), true);
                }
            }

            foreach (var item in conSignal)
            {
                var signal = CurrInstallation[item.Uid] as ISignal;
                if (signal != null)
                {
                    _fentatiaSignalGridViewModelFirst.RemoveConsumedSignal(signal, true);
                }

                // Repeats UpdateIndexAfterRemove for the whole snapshot after each single removal,
                // so 2 moved signals give 4 calls.
                foreach (var l in conSignal)
                {
                    _fentatiaSignalGridViewModelFirst.UpdateIndexAfterRemove(l);
                }
            }

            this.CanExecute(null);
        }
    }
}
