using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.UwpSignalGridV2;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.FunctionSignalDouble.Commands
{
    /// <summary>
    /// Class used to mov down the right signal item.  
    /// </summary>
    public class MoveRightDownCommand : ICommand
    {
        /// <summary>
        /// The first grid is stored but is not used by this command.
        /// </summary>
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelFirst;
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModelSecond;
        private readonly UwpFunctionSignalDoubleViewModel _uwpFunctionSignalDoubleViewModel;
        /// <summary>
        /// This is the event to tells when the canexecute is on execute. 
        /// </summary>
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Determines if the canexecute can be executed. 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>Return true if the canexecute can is to execute.</returns>
        public bool CanExecute(object parameter)
        {
            // Ordinals start at 1, since new rows get Count + 1. The last row has Ordinal == Count
            // and cannot move down. For example, with 5 rows, row 5 disables the command.
            return _uwpSignalGridViewModelSecond != null && _uwpSignalGridViewModelSecond.CurrentSelectedItem!=null && _uwpSignalGridViewModelSecond.CurrentSelectedItem.Ordinal < _uwpSignalGridViewModelSecond.ConsumedSignalsRowSource.Count;
        }

        /// <summary>
        /// Constructor of the Command. 
        /// </summary>
        /// <param name="uwpSignalGridViewModelFirst"></param>
        /// <param name="uwpSignalGridViewModelSecond"></param>
        /// <param name="uwpFunctionSignalDoubleViewModel"></param>
        public MoveRightDownCommand(FentatiaSignalGridViewModel uwpSignalGridViewModelFirst, FentatiaSignalGridViewModel uwpSignalGridViewModelSecond,UwpFunctionSignalDoubleViewModel uwpFunctionSignalDoubleViewModel)
        {
            _uwpSignalGridViewModelFirst = uwpSignalGridViewModelFirst;
            _uwpSignalGridViewModelSecond = uwpSignalGridViewModelSecond;
            _uwpFunctionSignalDoubleViewModel = uwpFunctionSignalDoubleViewModel;
            // Any property change on the second grid raises CanExecuteChanged, so bound buttons
            // requery against the current selection and row count.
            _uwpSignalGridViewModelSecond.PropertyChanged += OnUwpSignalGridViewModelFirstCollectionChanged;
        }

        /// <summary>
        /// Method where the event is occour and also if need to call the execute method. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUwpSignalGridViewModelFirstCollectionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Rise event (which command must react on)
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, new EventArgs());
        }

        /// <summary>
        /// Command used to move down the right signal source element.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // If the selected row's Uid no longer resolves to a signal, nothing is moved.
            if (CurrInstallation[_uwpSignalGridViewModelSecond.CurrentSelectedItem.Uid] is ISignal s)
            {
                // The ordinal passed is the selected row's position before the move.
                _uwpSignalGridViewModelSecond.MoveDownConsumedSignal(s, _uwpSignalGridViewModelSecond.CurrentSelectedItem.Ordinal, true);    //Funzione: MoveDownConsumedSignal
            }

            _uwpFunctionSignalDoubleViewModel.MoveRightDown.CanExecute(null);
            _uwpFunctionSignalDoubleViewModel.MoveRightUp.CanExecute(null);
        }
        /// <summary>
        /// Instance of the current installation. 
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
    }
}
