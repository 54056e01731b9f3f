using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.UwpSignalGridV2;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Controls.FunctionSignalDouble.Commands
{
    

    /// <summary>
    /// Swaps the whole consumed-signal lists of the two grids' function items, then rebuilds both
    /// grids from the model.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    /// <summary>
    /// This is the class used to swtich the signal items in the controls.  
    /// </summary>
    public class SwitchCommand : ICommand
    {
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelFirst;
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelSecond;
        private readonly UwpFunctionSignalDoubleViewModel _uwpFunctionSignalDoubleViewModel;
        /// <summary>
        /// Event used to tell when the canexecute has to handle the execution of the command. 
        /// </summary>
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Function that determines if the Canexecute is working or not. 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // Enabled whenever both grids exist, even when both lists are empty.
            return _uwpSignalGridViewModelFirst != null && _uwpSignalGridViewModelSecond != null;
        }

        /// <summary>
        ///Constructor of the command method that perform the switch operation between signal items. 
        /// </summary>
        /// <param name="uwpSignalGridViewModelFirst"></param>
        /// <param name="uwpSignalGridViewModelSecond"></param>
        /// <param name="uwpFunctionSignalDoubleViewModel"></param>
        public SwitchCommand(FentatiaSignalGridViewModel uwpSignalGridViewModelFirst, FentatiaSignalGridViewModel uwpSignalGridViewModelSecond, UwpFunctionSignalDoubleViewModel uwpFunctionSignalDoubleViewModel)
        {
            _uwpSignalGridViewModelFirst = uwpSignalGridViewModelFirst;
            _uwpSignalGridViewModelSecond = uwpSignalGridViewModelSecond;
            _uwpFunctionSignalDoubleViewModel = uwpFunctionSignalDoubleViewModel;
            // Both grids are observed. A property change on either one raises CanExecuteChanged.
            _uwpSignalGridViewModelFirst.PropertyChanged += OnUwpSignalGridViewModelFirstCollectionChanged;
            _uwpSignalGridViewModelSecond.PropertyChanged += OnUwpSignalGridViewModelFirstCollectionChanged;
        }
        /// <summary>
        /// Method that handle the canexcute execution. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUwpSignalGridViewModelFirstCollectionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Rise event (which command must react on)
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, new EventArgs());
        }

        public void Execute(object parameter)
        {


            // The swap changes only the model. The grids' rows do not follow it until PopulateData
            // runs on both.
            _uwpSignalGridViewModelFirst.FiSignal.SwapAllConsumedSignalTokenRequest(_uwpSignalGridViewModelSecond.FiSignal);    //Funzione: SwapAllConsumedSignalTokenRequest
            // The rows are rebuilt from the already swapped model, so this must come after the
            // swap.
            _uwpSignalGridViewModelFirst.PopulateData();
            _uwpSignalGridViewModelSecond.PopulateData();
            CanExecute(null);

        }
        /// <summary>
        /// This method determine the instances of the current installation. 
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
    }
}
