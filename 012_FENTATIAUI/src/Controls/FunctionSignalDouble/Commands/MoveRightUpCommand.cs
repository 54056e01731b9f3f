/*
 * Moves the current signal of the second grid one place up. CanExecute needs a current item in the
 * second grid with Ordinal above 1, and any property change of the second grid raises
 * CanExecuteChanged. Execute resolves the item by Uid through the Installation and passes its
 * signal and Ordinal to MoveUpConsumedSignal. It then queries the right-side move-down and move-up
 * commands of the owning view model.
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
    public class MoveRightUpCommand : ICommand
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
            // Ordinal 1 is the top row and gives false; Ordinal 3 gives true.
            return _fentatiaSignalGridViewModelSecond != null && _fentatiaSignalGridViewModelSecond.CurrentSelectedItem != null &&
                   _fentatiaSignalGridViewModelSecond.CurrentSelectedItem.Ordinal > 1;
        }

        public MoveRightUpCommand(FentatiaSignalGridViewModel fentatiaSignalGridViewModelFirst, FentatiaSignalGridViewModel fentatiaSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel fentatiaFunctionSignalDoubleViewModel)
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
            // CurrentSelectedItem is read without a null check, so Execute should only run after
            // CanExecute returned true. If the Uid doesn't resolve to an ISignal, nothing moves.
            var signal = CurrInstallation[_fentatiaSignalGridViewModelSecond.CurrentSelectedItem.Uid] as ISignal;
            if (signal != null)
            {
                _fentatiaSignalGridViewModelSecond.MoveUpConsumedSignal(signal, _fentatiaSignalGridViewModelSecond.CurrentSelectedItem.Ordinal, true);
            }

            _fentatiaFunctionSignalDoubleViewModel.MoveRightDown.CanExecute(null);
            _fentatiaFunctionSignalDoubleViewModel.MoveRightUp.CanExecute(null);
        }
    }
}
