/*
 * ICommand that sends one live command of the function held by a
 * UcGroupLightCommandCommandViewModel to the installation's communication manager. Execute takes a
 * Commands value as its parameter and finds the matching entry in
 * CurrentFunction.RawFunction.AvailableLiveCommands. It then sends that entry's
 * GetSmartDuplineCommand() result. A missing function, a null parameter or an unlisted key ends
 * the call without sending.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction;
using Application = System.Windows.Application;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupLightCommandFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        #region Fields

        private readonly UcGroupLightCommandCommandViewModel _ucViewModel;

        #endregion

        #region Methodss

        #region Properties

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        public SendDataCommand(UcGroupLightCommandCommandViewModel ucViewModel)
        {
            // Uses the running Application's dispatcher when one exists, otherwise the dispatcher
            // of the thread that builds the command.
            Dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // Execute assumes a view model, since CanExecute is false without one. The parameter
            // must be a boxed Commands value or the cast below throws InvalidCastException.
            if (_ucViewModel.CurrentFunction == null || parameter == null) return;

            var selectedCommand = (Commands)parameter;

            // Guarding with ContainsKey means the indexer below is only reached with a key the
            // function lists.
            if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(selectedCommand) == false)
                return;

            var command = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[selectedCommand];
                CurrInstallation.CommunicationManager.SendCommand(command.GetSmartDuplineCommand());
        }

        #endregion
    }
}
