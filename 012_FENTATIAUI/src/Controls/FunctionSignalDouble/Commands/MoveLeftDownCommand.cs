/*
 * Moves the current signal of the first grid one place down. CanExecute is true only when the
 * first grid has a current item whose Ordinal is below its row count. Every property change of the
 * first grid raises CanExecuteChanged, so a bound button re-checks this. Execute resolves the item
 * through the Installation by Uid and hands its signal and Ordinal to MoveDownConsumedSignal.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.FunctionSignalDouble.Commands
{
    public class MoveLeftDownCommand : ICommand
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
            // With 5 rows, Ordinal 4 can move down, while Ordinal 5, the last row, cannot.
            return _fentatiaSignalGridViewModelFirst != null && _fentatiaSignalGridViewModelFirst.CurrentSelectedItem != null &&
                   _fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Ordinal < _fentatiaSignalGridViewModelFirst.ConsumedSignalsRowSource.Count;
        }

        public MoveLeftDownCommand(FentatiaSignalGridViewModel fentatiaSignalGridViewModelFirst, FentatiaSignalGridViewModel fentatiaSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel fentatiaFunctionSignalDoubleViewModel)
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
            // CurrentSelectedItem is read without a null check, so Execute relies on CanExecute
            // having been true. An item whose Uid doesn't resolve to an ISignal causes no move,
            // but the two left-side ordering commands are still queried afterwards.
            var signal = CurrInstallation[_fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Uid] as ISignal;
            if (signal != null)
            {
                _fentatiaSignalGridViewModelFirst.MoveDownConsumedSignal(signal, _fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Ordinal, true);
            }

            _fentatiaFunctionSignalDoubleViewModel.MoveLeftDown.CanExecute(null);
            _fentatiaFunctionSignalDoubleViewModel.MoveLeftUp.CanExecute(null);
        }
    }
}
