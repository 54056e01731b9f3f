/*
 * Sends a counter function's live command to the installation's communication manager when a bound
 * control invokes it with a command value as the parameter. Execute looks that command up in the
 * available live commands of the view model's current function. For a write-value command it first
 * copies the view model's current value onto the live command, and then sends the command built
 * from it. CanExecute only checks that a view model was supplied, and CanExecuteChanged is not
 * raised anywhere in this class.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CounterFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        readonly UcCounterCommandViewModel _ucViewModel;
        readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null) return false;
            return true;
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public SendDataCommand(UcCounterCommandViewModel ucViewModel)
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
            // Does nothing when the view model holds no counter function or the control passed no
            // parameter.
            if (_ucViewModel.CurrentFunction != null && parameter != null)
            {
                // The parameter must be a boxed Commands value, such as ResetParameter or
                // ValueParameter from the view model; any other type makes this cast throw
                // InvalidCastException.
                var commandToSend = (Commands) parameter;
                // Commands the function does not offer are ignored, which also keeps the indexer
                // below from throwing KeyNotFoundException.
                if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(commandToSend))
                {
                    var liveCommand = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[commandToSend];

                    if (commandToSend == Commands.WriteValue)
                    {
                        // The value is read when the command executes, not when the view model is
                        // built, and is stored on the live command before the command to send is
                        // built from it. For example, with the default of 50 the write carries 50.
                        liveCommand.Value =
                            Convert.ToDouble(_ucViewModel.ValueCurrentValue, CultureInfo.InvariantCulture);
                    }

                    CurrInstallation.CommunicationManager.SendCommand(liveCommand.GetSmartDuplineCommand());
                }
            }
        }
    }
}
