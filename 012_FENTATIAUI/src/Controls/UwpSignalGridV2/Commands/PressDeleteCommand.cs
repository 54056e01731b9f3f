using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.UwpSignalGridV2.Commands
{
   
    /// <summary>
    /// Deletes the selected rows from the grid and from the function's consumed signals, keeping
    /// the ordinals of the remaining rows without gaps.
    /// </summary>
    public class PressDeleteCommand : ICommand
    {
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModel;
        /// <summary>
        /// Is when the Canexecute gets called.
        /// </summary> 
        public event EventHandler CanExecuteChanged;
        /// <summary>
        ///Determines if it can execute. 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>Bool</returns>
        public bool CanExecute(object parameter)
        {
            return _uwpSignalGridViewModel != null;
        }
        /// <summary>
        /// Its inizialization.
        /// </summary>
        /// <param name="uwpSignalGridViewModel"></param>
        public PressDeleteCommand(FentatiaSignalGridViewModel uwpSignalGridViewModel)
        {
            _uwpSignalGridViewModel = uwpSignalGridViewModel;
            _uwpSignalGridViewModel.ConsumedSignalsRowSource.CollectionChanged += OnDiagnosticManagerListCollectionChanged;
        }
        /// <summary>
        /// Determines if the Canexecute can raise the event. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDiagnosticManagerListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rise event (which command must react on)
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, new EventArgs());
        }
        /// <summary>
        /// Removes the item of the documents in the uwpsignalgrid users controls. 
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Iterates a copy of the selection, so removing rows that changes the selection cannot
            // break the enumeration.
            foreach (var it in _uwpSignalGridViewModel.SelectedItems.ToList())
            {
                _uwpSignalGridViewModel.ConsumedSignalsRowSource.Remove(it);
                // Rows after the removed one move up by one. For example, removing ordinal 2 from
                // rows 1 to 4 leaves 1, 2, 3.
                foreach (var cs in _uwpSignalGridViewModel.ConsumedSignalsRowSource)
                {
                    if (cs.Ordinal> it.Ordinal)
                        cs.Ordinal--;
                }
                // It.Ordinal is still the removed row's own ordinal, because only the remaining
                // rows were renumbered. A row whose Uid no longer resolves to a signal leaves the
                // grid only.
                if (CurrInstallation[it.Uid] is ISignal sDel) {
                    _uwpSignalGridViewModel.FiSignal.RemoveConsumedSignal(sDel, it.Ordinal);     //Funzione: RemoveConsumedSignal
                }



            }
        }
        /// <summary>
        /// Returns the instances of the current installation. 
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
    }
}
