/*
 * Sends a light function's live command through the installation's communication manager. Execute
 * reads the view model's CurrentFunction at call time, looks the Commands parameter up in that
 * function's AvailableLiveCommands and sends the matching entry's Smart Dupline form. CanExecute
 * only checks that a view model was given.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    using FENTATIA.Model.PredefinedFunctions;

    public class SendDataCommand : ICommand
    {
        #region CANEXECUTE EVENT

        public event EventHandler CanExecuteChanged;

        #endregion

        #region PROPERTIES

        private readonly UcLightCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion

        #region CAN EXECUTE

        /// <summary>
        /// The view model field is readonly, so this result never changes after construction.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region CYCLE

        public SendDataCommand(UcLightCommandViewModel ucViewModel)
        {
            // Application.Current is null when no WPF Application object exists; the fallback
            // takes the calling thread's dispatcher, creating one if that thread has none.
            _dispatcher = Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        #endregion

        #region COMMAND EXECUTE

        public void Execute(object parameter)
        {
            var currFunction = _ucViewModel.CurrentFunction;

            // CurrentFunction is null when the view model could not resolve an FnLight001, and
            // then nothing is sent.
            if (currFunction == null || parameter == null)
            {
                return;
            }

            // A parameter of an unrelated type, such as a string, makes this cast throw.
            var param_commands = (Commands) parameter;
            var commands1 = currFunction.RawFunction.AvailableLiveCommands;

            // A command the function does not offer is ignored: with only TurnOn and TurnOff
            // available, a Sleep parameter returns here without sending.
            if (!commands1.ContainsKey(param_commands))
            {
                return;
            }
            var command13 = commands1[param_commands];

            CurrInstallation.CommunicationManager.SendCommand(command13.GetSmartDuplineCommand());
        }
        #endregion
    }
}
