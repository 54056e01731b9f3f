/*
 * Sends a live command for the window-control function held by its view model. Execute takes the
 * Commands value passed as parameter, looks it up in the function's available live commands,
 * builds the outgoing command from that entry and hands it to the installation's communication
 * manager. CanExecute only checks that a view model was supplied.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;


namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineWindowFunction
{
    public class SendDataCommand : ICommand
    {
        #region Private Members

        private readonly UcDuplineWindowCommandViewModel _ucViewModel;

        #endregion

        #region Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Fetched again on each access rather than cached, so a send goes through whatever
        /// instance GetInstance returns at that moment.
        /// </summary>
        private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        #endregion

        #region Command Interface

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        public SendDataCommand(UcDuplineWindowCommandViewModel ucViewModel)
        {
            // Uses the application's dispatcher when a WPF Application exists, otherwise the
            // dispatcher of the constructing thread.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // A view model whose function never resolved, or a null parameter, turns the call into
            // a no-op.
            if ((_ucViewModel.CurrentFunction == null) || (parameter == null))
                return;

            // The parameter must box a Commands value; a string would make this cast throw
            // InvalidCastException.
            var command = (Model.LiveCommands.Commands)parameter;
            // A command the function does not offer is ignored and nothing is sent.
            if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(command))
            {
                var smartDuWinCommand =
                    _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand();
                CurrInstallation.CommunicationManager.SendCommand(smartDuWinCommand);
            }
        }

        #endregion
    }
}
