using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.UI.Finder;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.Controls.UwpSignalGridMzc.Commands
{
    /// <summary>
    /// Opens the element finder and applies the user's choice. New picks are added, picks already
    /// present are kept, and present signals left unpicked are removed when the dialog confirms.
    /// </summary>
    public class DoubleClickCommand: ICommand
    {
        /// <summary>
        /// viewModel di riferimento ove ricavare gli oggetti in lavorazioni
        /// </summary>
        private readonly UwpSignalGridMzcViewModel _uwpSignalGridViewModel;
        /// <summary>
        /// questo viene usato per gestire l'override sul viewmodel da usare se una condizione e' vera per la quale il segnale selezionato deve
        /// essere usato su un componente secondario presente in un viewmodel 
        /// </summary>
        private UwpSignalGridMzcViewModel _uwpSignalGridViewModelToUse;

        public DoubleClickCommand(UwpSignalGridMzcViewModel uwpSignalGridViewModel)
        {
            _uwpSignalGridViewModel = uwpSignalGridViewModel;

            _uwpSignalGridViewModel.ConsumedSignalsRowSource.CollectionChanged +=
                OnDiagnosticManagerListCollectionChanged;
        }

        /// <summary>
        /// se cambia la list in global sbagliamo il bind e non si apre la lista dei segnali
        /// per questo utilizzo var globale al viewmodel
        /// </summary>
        private void OnDiagnosticManagerListCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, new EventArgs());
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Only the view model reference is checked. FiSignal and its OwnerFunction must still be
        /// bound when Execute runs, because AddSignal dereferences both.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            // se è null allora no action
            return _uwpSignalGridViewModel != null;
        }


        public void Execute(object parameter)
        {
            AddSignal();
        }

        private void AddSignal(List<int> idToCheck = null, bool isDatabaseFunction = false)
        {
            ElementFinder elementFinder = new ElementFinder();
            
            // escludo le stazioni proprietarie per evitare bindings con la stessa stazione proprietaria
            _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ExludeProvidedbyOwnerId =  _uwpSignalGridViewModel.FiSignal.OwnerFunction.UId;

            if (_uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent == null)
                _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent = new List<IElement>();

            // The present list is rebuilt on every run, so leftovers from an earlier dialog are
            // never taken as signals to delete.
            _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Clear();

            // aggiungo i consumed signal attuali al filtro
            foreach (ConsumedSignal.ConsumedSignalObject consumedSignalObject in _uwpSignalGridViewModel.FiSignal.ConsumedSignals())
            {
                var signal = CurrInstallation[consumedSignalObject.SignalId] as ISignal;
                if (signal == null) continue;

                _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Add(signal);
            }


            // di default è la source del 'chiamante' che ha richiesto il filtro tramite il doubleClick
            _uwpSignalGridViewModelToUse = _uwpSignalGridViewModel;

           
            // ciclo la list selezionata in result del dlg 
            foreach (var item in elementFinder.GetOutputUserSelection(
                _uwpSignalGridViewModel.FiSignal.SignalsToFilter,
                _uwpSignalGridViewModel.FiSignal,
                idToCheck,
                isDatabaseFunction,
                true))
            {
                
                // elemento corrente
                var userSelectedSignal = item as ISignal;
                
                // pre-check per gestire binding su another ROW
                _uwpSignalGridViewModelToUse = _uwpSignalGridViewModel;

                // check se il segnale risulta essere un segnale di un CNS Retro o GenericMzc/Anu
                if (userSelectedSignal != null && userSelectedSignal.Provider is IFunction)
                {
                    var resp = ConsumedSignalsLinkerManager.Instance.ProcessToken(
                            TokenFactory.GetAllConsumedSignalsLinkerManagerTokenRequest()) as GetAllConsumedSignalsLinkerManagerTokenResponse;
                    if (resp != null)
                    {
                        // Looks for a linker entry for this signal with part number FN__Mzc001
                        // under another owner function. If the first match names this grid's item,
                        // the signal goes to ViewModelSecondary, which must then be set.
                        var linkerList = resp.ResponseList.Where(s => 
                            s.FunctionPartNumber.Equals("FN__Mzc001") && 
                            s.SignalId == userSelectedSignal.UId && 
                            s.FuntionId != _uwpSignalGridViewModel.FiSignal.OwnerFunction.UId).ToList();
                        if (linkerList.Any())
                        {
                            var functionItemName = linkerList[0].FunctionItemName;
                            if (_uwpSignalGridViewModelToUse.FiSignal.Name.Equals(functionItemName))
                            {
                                _uwpSignalGridViewModelToUse = _uwpSignalGridViewModel.ViewModelSecondary;
                            }
                        }
                    }
                }

                // A pick that is already present stays and is taken off the list, so what remains
                // afterwards is what the user dropped. New picks go last, with ordinal Count + 1,
                // e.g. 4 when three rows exist.
                if (_uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Contains(userSelectedSignal))
                {
                    _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent.Remove(userSelectedSignal);
                    continue;
                }

                // update nel viewModel del segnale richiesto 
                _uwpSignalGridViewModelToUse.AddConsumedSignal(userSelectedSignal, _uwpSignalGridViewModelToUse.ConsumedSignalsRowSource.Count + 1, true);
            }

            // se presenti sono stati tolti dalla lista vuol dire che devono essere fisicamente cancellati
            if (elementFinder.resultDialog)
            {
                // Runs only when resultDialog is true. Deletions apply to this grid's own function
                // item and rows.
                foreach (var itemToDelete in _uwpSignalGridViewModel.FiSignal.SignalsToFilter.ActuallyPresent)
                {
                    _uwpSignalGridViewModel.FiSignal.RemoveConsumedSignal(itemToDelete as ISignal);

                    //logica di rimozione
                    foreach (ConsumedSignalRow tr in _uwpSignalGridViewModel.ConsumedSignalsRowSource.Where(p => p.Uid == itemToDelete.UId).ToList())
                    {
                        _uwpSignalGridViewModel.ConsumedSignalsRowSource.Remove(tr);
                        _uwpSignalGridViewModel.UpdateIndexAfterRemove(tr);
                    }
                }
            }
        }


        #region InstallationAccessor

        private Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        #endregion

    }
}
