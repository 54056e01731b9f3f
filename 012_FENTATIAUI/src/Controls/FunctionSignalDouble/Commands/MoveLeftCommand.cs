/*
 * Moves the selected signals of the second grid into the first grid. CanExecute needs a current
 * selection in the second grid. Any property change of that grid raises CanExecuteChanged, so the
 * bound control asks again. Execute checks a 10-row limit on the first grid, appends each resolved
 * signal there, and only then removes the same signals from the second grid.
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
    public class MoveLeftCommand : ICommand
    {
        private readonly FentatiaSignalGridViewModel _fentatiaSignalGridViewModelFirst;
        private readonly FentatiaSignalGridViewModel _fentatiaSignalGridViewModelSecond;
        private readonly UwpFunctionSignalDoubleViewModel _fentatiaFunctionSignalDoubleViewModel;

        /// <summary>
        /// Fetched again from the Installation singleton on every access; selected items are
        /// resolved against it by Uid.
        /// </summary>
        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _fentatiaSignalGridViewModelSecond != null && _fentatiaSignalGridViewModelSecond.CurrentSelectedItem != null;
        }

        public MoveLeftCommand(FentatiaSignalGridViewModel fentatiaSignalGridViewModelFirst, FentatiaSignalGridViewModel fentatiaSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel fentatiaFunctionSignalDoubleViewModel)
        {
            _fentatiaSignalGridViewModelFirst = fentatiaSignalGridViewModelFirst;
            _fentatiaSignalGridViewModelSecond = fentatiaSignalGridViewModelSecond;
            _fentatiaFunctionSignalDoubleViewModel = fentatiaFunctionSignalDoubleViewModel;
            _fentatiaSignalGridViewModelSecond.PropertyChanged += OnFentatiaSignalGridViewModelFirstCollectionChanged;
        }

        private void OnFentatiaSignalGridViewModelFirstCollectionChanged(object sender, PropertyChangedEventArgs e)
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            // Copied with ToList before anything changes, so the removal loop walks the original
            // selection even if the live one changes during the adds and removes.
            var conSignal = _fentatiaSignalGridViewModelSecond.SelectedItems.ToList();

            // Nothing moves if the first grid would pass 10 rows: 3 selected plus 7 existing gives
            // 10 and proceeds, while 4 plus 7 gives 11 and returns.
            if (conSignal.Count() + _fentatiaSignalGridViewModelFirst.ConsumedSignalsRowSource.Count() > 10)
            {
                return;
            }

            foreach (var item in _fentatiaSignalGridViewModelSecond.SelectedItems)
            {
                var signal = CurrInstallation[item.Uid] as ISignal;
                if (signal != null)
                {
                    // Each signal is appended after the first grid's current consumed count, so
                    // with 2 consumed the next goes to 3, then 4. Uids that don't resolve to an
                    // ISignal are skipped.
                    _fentatiaSignalGridViewModelFirst.AddConsumedSignal(signal, (_fentatiaSignalGridViewModelFirst.FiSignal.ConsumedSignalsCount() + 1), true);
                }
            }

            foreach (var item in conSignal)
            {
                var signal = CurrInstallation[item.Uid] as ISignal;
                if (signal != null)
                {
                    _fentatiaSignalGridViewModelSecond.RemoveConsumedSignal(signal, true);
                }

                // Runs for every snapshot item after each single removal, so moving 3 signals
                // calls UpdateIndexAfterRemove 9 times.
                foreach (var l in conSignal)
                {
                    _fentatiaSignalGridViewModelSecond.UpdateIndexAfterRemove(l);
                }
            }

            this.CanExecute(null);
        }
    }
}
