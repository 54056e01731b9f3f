/*
 * Moves the selected function one step down the ordering by swapping its Ordinal with the row that
 * holds the next larger Ordinal. It updates both the row view models and the matching functions in
 * the current installation. The command is enabled only while a row is selected and live data is
 * off, and it re-raises CanExecuteChanged whenever either of those view-model properties changes.
 * The swap in Execute sits between RowCache.EnableNotifications and DisableNotifications.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Controls;

using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Filter
{
    public class MoveDownCommand : ICommand
    {
        #region COSTANTI

        #endregion

        #region VARIABILI

        private readonly UcFunctionViewModel _ucFunctionViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;   

        #endregion

        #region DELEGATI

        public event EventHandler CanExecuteChanged;
    
        #endregion

        #region PROPRIETà

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucFunctionViewModel == null) return false;

            return _ucFunctionViewModel.SelectedItem != null && !_ucFunctionViewModel.IsLiveDataEnabled;
        }

        #endregion

        #region COSTRUTTORI

        public MoveDownCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
            // The command stays subscribed to the view model's PropertyChanged for as long as both
            // objects live; nothing in this class unsubscribes.
            _ucFunctionViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        #endregion

        #region METODI

        void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two properties that CanExecute reads trigger a re-query, and the event is
            // raised through the captured dispatcher at Normal priority.
            if (e.PropertyName.Equals("IsLiveDataEnabled") || e.PropertyName.Equals("SelectedItem"))
            {                
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                        CanExecuteChanged(this, new EventArgs());
                }, DispatcherPriority.Normal);            
            }
        }

        /// <summary>
        /// Esegue l'operazione associata al comando.
        /// </summary>
        /// <param name="parameter">oggetto parametro necessario all'esecuzione del comando</param>
        public void Execute(object parameter)
        {
            if (_ucFunctionViewModel.SelectedItem != null)
            {
                _ucFunctionViewModel.RowCache.EnableNotifications();
                
                int ID = _ucFunctionViewModel.SelectedItem.FxId;
                int oldOrdinal = _ucFunctionViewModel.SelectedItem.Ordinal;

                var te = CurrInstallation[ID];

                // Rows are sorted ascending and filtered to strictly larger ordinals, so list[0]
                // is the nearest row below. Example: with ordinals 1, 3 and 5 and 3 selected, this
                // gives [5]. A row that shares the selected ordinal is never chosen.
                var list = _ucFunctionViewModel.InstallationFunctionList.OrderBy(t => t.Ordinal).Where(t => t.Ordinal > oldOrdinal).ToList();

                // If the selected row already has the largest ordinal, the list is empty and no
                // ordinal changes.
                if (list.Count > 0)
                {
                    RowFunctionViewModel nextItemOrd = list[0];
                    if (nextItemOrd != null)
                    {
                        // mi serve un valore temporaneo 
                        int nextOrdinal = nextItemOrd.Ordinal;

                        // Swap: with 3 selected and 5 next, the next row becomes 3 and the
                        // selected row becomes 5.
                        nextItemOrd.Ordinal = oldOrdinal;
                        _ucFunctionViewModel.SelectedItem.Ordinal = nextOrdinal;

                        // The installation copy of the neighbour is updated only when it is an
                        // IFunction; other element types keep their old ordinal.
                        IElement nextIElems = CurrInstallation[nextItemOrd.FxId];
                        if (nextIElems != null && nextIElems is IFunction)
                        {
                            ((IFunction)nextIElems).Ordinal = nextItemOrd.Ordinal;
                        }
                    }

                    // The selected function's model ordinal is copied from the row after the swap,
                    // so the model and the row end up with the same value.
                    IFunction function = te as IFunction;
                    if (function != null)
                    {
                        function.Ordinal = _ucFunctionViewModel.SelectedItem.Ordinal;
                    }
                }

                _ucFunctionViewModel.RowCache.DisableNotifications();               
            }
        }

        /// <summary>
        /// Calls Installation.GetInstance() on every read instead of keeping a reference.
        /// </summary>
        private static Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        #endregion
    }
}
