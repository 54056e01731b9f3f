/*
 * Moves the current signal of the first grid one place up. CanExecute needs a current item in the
 * first grid with Ordinal above 1. Any property change of that grid raises CanExecuteChanged, so a
 * bound button re-checks it. Execute looks the item up in the Installation by Uid and passes its
 * signal and Ordinal to MoveUpConsumedSignal. It shares its fields and wiring with the move-down
 * command for the same grid.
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
    public class MoveLeftUpCommand : ICommand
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
            // Ordinal 1 cannot move up; Ordinal 2 and higher can.
            return _fentatiaSignalGridViewModelFirst != null && _fentatiaSignalGridViewModelFirst.CurrentSelectedItem != null &&
                   _fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Ordinal > 1;
        }

        public MoveLeftUpCommand(FentatiaSignalGridViewModel fentatiaSignalGridViewModelFirst, FentatiaSignalGridViewModel fentatiaSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel fentatiaFunctionSignalDoubleViewModel)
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
            // CurrentSelectedItem is read without a null check, so Execute expects CanExecute to
            // have been true. An item that isn't an ISignal leaves the order unchanged.
            var signal = CurrInstallation[_fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Uid] as ISignal;
            if (signal != null)
            {
                _fentatiaSignalGridViewModelFirst.MoveUpConsumedSignal(signal, _fentatiaSignalGridViewModelFirst.CurrentSelectedItem.Ordinal, true);
            }

            _fentatiaFunctionSignalDoubleViewModel.MoveLeftDown.CanExecute(null);
            _fentatiaFunctionSignalDoubleViewModel.MoveLeftUp.CanExecute(null);
        }
    }
}
