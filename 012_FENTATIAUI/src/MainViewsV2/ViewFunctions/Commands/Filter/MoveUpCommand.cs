/*
 * Moves the selected function one step up the ordering by swapping its Ordinal with the row that
 * holds the next smaller Ordinal. Both the row view models and the matching installation functions
 * are updated. The command is enabled only while a row is selected and live data is off. Changes
 * to either of those view-model properties re-raise CanExecuteChanged through the dispatcher. The
 * swap in Execute sits between RowCache.EnableNotifications and DisableNotifications.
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
    public class MoveUpCommand : ICommand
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

        public MoveUpCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
            // This subscription keeps the command attached to the view model, and this class never
            // removes it.
            _ucFunctionViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        #endregion

        #region METODI

        void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the two properties that CanExecute depends on prompt a re-query. The
            // raise runs through InvokeIfRequired at Normal priority.
            if (e.PropertyName.Equals("IsLiveDataEnabled") || e.PropertyName.Equals("SelectedItem"))
            {
                //invia al dispatcher
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }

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

                // Rows are sorted descending and filtered to strictly smaller ordinals, so list[0]
                // is the nearest row above. Example: with ordinals 1, 3 and 5 and 3 selected, this
                // gives [1, ...] with 1 first. A row with the same ordinal as the selection is
                // skipped.
                var list = _ucFunctionViewModel.InstallationFunctionList.OrderByDescending(t => t.Ordinal).Where(t => t.Ordinal < oldOrdinal).ToList();

                // An empty list means the selected row is already first, so nothing moves.
                if (list.Count > 0)
                {
                    RowFunctionViewModel prevItemOrd = list[0];
                    if (prevItemOrd != null)
                    {
                        // mi serve un valore temporaneo 
                        int prevOrdinal = prevItemOrd.Ordinal;

                        // Swap: with 3 selected and 1 previous, the previous row becomes 3 and the
                        // selected row becomes 1.
                        prevItemOrd.Ordinal = oldOrdinal;
                        _ucFunctionViewModel.SelectedItem.Ordinal = prevOrdinal;

                        // The neighbour's installation element gets the new ordinal only when it
                        // is an IFunction.
                        IElement prevIElems = CurrInstallation[prevItemOrd.FxId];
                        if (prevIElems != null && prevIElems is IFunction)
                        {
                            ((IFunction)prevIElems).Ordinal = prevItemOrd.Ordinal;
                        }
                    }
                    
                    // The selected function's model ordinal is taken from the row after the swap,
                    // so view and model match.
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
        /// Fetches Installation.GetInstance() on each access.
        /// </summary>
        private static Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }
        #endregion
    }
}
