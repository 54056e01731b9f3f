/*
 * Applies the row's scaling and decimal settings to TestInput and writes the result to TestOutput.
 */
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager.Commands
{
    public class RowTestRelationshipCommand : ICommand
    {
        private readonly RelationshipRowViewModel _vm;

        public RowTestRelationshipCommand(RelationshipRowViewModel viewModel)
        {
            _vm = viewModel;
        }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            double result;
            double scaledValue = 0.0;
            double dVal = Convert.ToDouble(_vm.TestInput);

            // Scaling runs only when both divisors are non-zero; otherwise the output is 0.
            // Example: input 10, offset 2, M1 3, M2 1, D1 2, D2 1, exponent 0, offset2 0.5 gives
            // (12*3/2)*1+0.5 = 18.5.
            if (_vm.ScalingD1 != 0 && _vm.ScalingD2 != 0)
            { scaledValue = ((dVal + _vm.ScalingOffset) * (_vm.ScalingM1 * _vm.ScalingM2) / (_vm.ScalingD1 * _vm.ScalingD2)) * Math.Pow(10, _vm.ScalingExp) + _vm.ScalingOffset2; }

            // Non-negative Decimals rounds toward negative infinity: 18.5 at 0 decimals gives 18,
            // and -1.234 at 2 decimals gives -1.24. Negative Decimals leaves the value unrounded.
            if (_vm.Decimals >= 0)
                result = Math.Floor(scaledValue * Math.Pow(10.0, _vm.Decimals)) / Math.Pow(10.0, _vm.Decimals);
            else
                result = scaledValue;

            _vm.TestOutput = result;
        }
    }
}
