/*
 * Resets the function view's filter: Execute writes the literal "NONE" as the selected part number
 * and empties the filter text. The command is enabled whenever it was built with a non-null view
 * model, and that check does not depend on any other state.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Filter
{
    public class ClearDataCommand : ICommand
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

            return true;
        }

        #endregion

        #region COSTRUTTORI

        public ClearDataCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            // Takes the application dispatcher when a WPF Application exists, otherwise the
            // dispatcher of the thread that constructs the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
        }

        #endregion

        #region METODI

        /// <summary>
        /// Esegue l'operazione associata al comando.
        /// </summary>
        /// <param name="parameter">oggetto parametro necessario all'esecuzione del comando</param>
        public void Execute(object parameter)
        {
            // Execute assumes a non-null view model, which is the only condition CanExecute tests.
            _ucFunctionViewModel.SelectedPartNumber = "NONE";
            _ucFunctionViewModel.FilterText = string.Empty;
        }

        #endregion
    }
}
