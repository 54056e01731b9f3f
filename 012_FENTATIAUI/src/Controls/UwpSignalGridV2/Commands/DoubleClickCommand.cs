using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.UI.Controls.FentatiaSignalGridV2;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Finder;
using FENTATIA.Model.Interfaces;
using IElement = FENTATIA.Model.Interfaces.IElement;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.UwpSignalGridV2.Commands
{
    /// <summary>
    /// Class that add new signals in the uwpgridsignals controls. 
    /// </summary>
    public class DoubleClickCommand : ICommand
    {
        private readonly FentatiaSignalGridViewModel _uwpSignalGridViewModel;
        /// <summary>
        /// Is the event to determine when the canxecute method is  called. 
        /// </summary>
        public event EventHandler CanExecuteChanged;
        
        /// <summary>
        /// Method that permit to determine if the canexecute works. 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return _uwpSignalGridViewModel != null;
        }
        /// <summary>
        /// Constructor of the command. 
        /// </summary>
        /// <param name="uwpSignalGridViewModel"></param>
        public DoubleClickCommand(FentatiaSignalGridViewModel uwpSignalGridViewModel)
        {
            _uwpSignalGridViewModel = uwpSignalGridViewModel;
            _uwpSignalGridViewModel.ConsumedSignalsRowSource.CollectionChanged += OnDiagnosticManagerListCollectionChanged;
        }

        /// <summary>   
        /// Meothod tha permit to determine when the Canexecute method get called. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDiagnosticManagerListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
                // Rise event (which command must react on)
                CanExecuteChanged(this, new EventArgs());
        }
        /// <summary>
        /// This method execute the Addsignal method. 
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
           
            // The module list is built from the other grid (FiToCheck), not from this one.
            AddSignal(AddItemsTocheck(_uwpSignalGridViewModel.FiToCheck));
        }
        /// <summary>
        /// Method that permit to add the different kind of items to chek in the grid signals users controls.  
        /// </summary>
        /// <param name="uwpSignalGridViewModel"></param>
        /// <returns></returns>
        private List<int> AddItemsTocheck(FentatiaSignalGridViewModel uwpSignalGridViewModel)
        {
            var idsToCheck = new List<int>();
            if (uwpSignalGridViewModel == null)
                return idsToCheck;

            if (uwpSignalGridViewModel.FiSignal.ConsumedSignalsCount() > 0)
            {
                var consumedSignalObject = uwpSignalGridViewModel.FiSignal.ConsumedSignals()[0];
                if (CurrInstallation[consumedSignalObject.SignalId] is ISignal sDel)
                {
                    // The Contains check keeps each module UId in the list once.
                    if (sDel.Provider is IModule module)
                        foreach (IModule m in CurrInstallation.AllModules)
                            if ((module.GetNetwork().NetworkAddress == m.GetNetwork().NetworkAddress) && (!idsToCheck.Contains(m.UId)))
                                idsToCheck.Add(m.UId);
                }
            }

            return idsToCheck;
        }

        /// <summary>
        /// Method that permit to add a new signal in the grid user controls. 
        /// </summary>
        /// <param name="idToCheck"></param>
        /// <param name="isDatabaseFunction"></param>
        private void AddSignal(List<int> idToCheck = null, bool isDatabaseFunction = false)
        {
            var finder = new ElementFinder();
            // Signals provided by this item's owner function are excluded from the finder.
            _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ExludeProvidedbyOwnerId = _uwpSignalGridViewModel.FiSignal.OwnerFunction.UId;
            // ActuallyPresent is reused across calls. It is created if missing, cleared, and then
            // refilled with the signals consumed now.
            if (_uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent == null)
                _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent = new List<IElement>();
            _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Clear();
            foreach (var cs in _uwpSignalGridViewModel.FiSignal.ConsumedSignals())
            {
                if (CurrInstallation[cs.SignalId] is ISignal sDel) {
                    _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Add(sDel);
                }

            }

            var outPutChosenElements = finder.GetOutputUserSelection(_uwpSignalGridViewModel.FiSignal.SignalsToFilter, _uwpSignalGridViewModel.FiSignal, idToCheck, isDatabaseFunction, false);
             
            // Chosen signals that are already consumed are not added again. Each one is taken out
            // of ActuallyPresent, so what is left there is the set the user deselected.
            foreach (var element in outPutChosenElements)
            {
                var s = element as ISignal;
                if (_uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Contains(s))
                {
                    _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Remove(s);
                    continue;
                }

                // New signals go after the last row. With 3 rows, the new ordinal is 4.
                _uwpSignalGridViewModel.AddConsumedSignal(s, _uwpSignalGridViewModel.ConsumedSignalsRowSource.Count + 1, true);
            }
            // The signals left in ActuallyPresent are removed only when the dialog result is true.
            if (finder.resultDialog)
            {
                foreach (var itemToDelete in _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent)
                {
                    _uwpSignalGridViewModel.FiSignal.RemoveConsumedSignal(itemToDelete as ISignal);   //Funzione: RemoveConsumedSignal
                    // Iterates a copy because rows are removed from the same collection. The rows
                    // after each removed one move up, so the ordinals stay without gaps.
                    foreach (var cs in _uwpSignalGridViewModel.ConsumedSignalsRowSource.Where(p => p.Uid == itemToDelete.UId).ToList())
                    {
                        _uwpSignalGridViewModel.ConsumedSignalsRowSource.Remove(cs);
                        _uwpSignalGridViewModel.UpdateIndexAfterRemove(cs);
                    }
                }
            }
        }

        private Installation CurrInstallation => Installation.GetInstance();
    }
}
