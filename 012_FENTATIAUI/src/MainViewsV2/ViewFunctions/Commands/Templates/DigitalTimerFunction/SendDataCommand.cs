/*
 * Sends a timer function's live command to the installation's communication manager when a bound
 * control invokes it with a command value as the parameter. The view model can hold a function of
 * one of three timer kinds. Execute tries the first, second and third in that order and acts only
 * on the first one that is set. The command is sent only when it is among that function's
 * available live commands, and unlike the counter version no value is attached before sending.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DigitalTimerFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    using FENTATIA.Model.PredefinedFunctions;

    public class SendDataCommand : ICommand
    {
        readonly UcDigitalTimerCommandViewModel _ucViewModel;
        readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null) return false;
            return true;
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public SendDataCommand(UcDigitalTimerCommandViewModel ucViewModel)
        {
            // Uses the running WPF application's dispatcher when one exists, and otherwise the
            // dispatcher of the thread that constructs the command.
            _dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // Once a timer property is found set, the later branches are skipped. If that timer
            // does not offer the command, nothing is sent, even when another timer property would
            // offer it.
            if (_ucViewModel.CurrentFunctionTimer1 != null && parameter != null)
            {
                // The parameter must be a boxed Commands value, such as TurnOnParameter or
                // TurnOffParameter; any other type makes this cast throw InvalidCastException.
                var commandToSend = (Commands) parameter;
                // The ContainsKey check keeps the indexer below from throwing KeyNotFoundException
                // for a command this function does not offer.
                if (_ucViewModel.CurrentFunctionTimer1.RawFunction.AvailableLiveCommands.ContainsKey(commandToSend))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTimer1.RawFunction
                        .AvailableLiveCommands[commandToSend].GetSmartDuplineCommand());
                }
            }
            else if (_ucViewModel.CurrentFunctionTimer2 != null && parameter != null)
            {
                var commandToSend = (Commands) parameter;
                if (_ucViewModel.CurrentFunctionTimer2.RawFunction.AvailableLiveCommands.ContainsKey(commandToSend))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTimer2.RawFunction
                        .AvailableLiveCommands[commandToSend].GetSmartDuplineCommand());
                }
            }
            else if (_ucViewModel.CurrentFunctionTimer3 != null && parameter != null)
            {
                var commandToSend = (Commands) parameter;
                if (_ucViewModel.CurrentFunctionTimer3.RawFunction.AvailableLiveCommands.ContainsKey(commandToSend))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTimer3.RawFunction
                        .AvailableLiveCommands[commandToSend].GetSmartDuplineCommand());
                }
            }
        }
    }
}
