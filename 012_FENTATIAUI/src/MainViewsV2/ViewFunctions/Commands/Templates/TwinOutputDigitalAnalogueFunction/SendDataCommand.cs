/*
 * Sends the live command chosen for a twin output function to the installation's communication
 * manager. The button's parameter is cast to Commands and looked up in the available live commands
 * of the view model's digital function, or in those of its analogue function only when no digital
 * function is set. A command the function doesn't list is dropped without error. On the analogue
 * path, the view model's work-hour value may first be copied into the command before it is sent.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using System.Windows.Controls;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueGroupFunction;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Sends the live command picked for a twin output function. For the work-hour command
    /// (SetActionIntervalValue) on the analogue function, the entered work-hour value is written
    /// into the command first.
    /// </summary>
    public class SendDataCommand : ICommand
    {
        #region Properties

        /// <summary>
        /// Source of the current functions and of the work-hour value; it is null only if the
        /// constructor was given null, and CanExecute then reports false.
        /// </summary>
        private readonly UcTwinOutputDigitalAnalogueCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        #endregion

        #region Datengetriebenes Command pattern

        #region SqlConnector

        private static Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }

        #endregion

        #endregion
        public SendDataCommand(UcTwinOutputDigitalAnalogueCommandViewModel ucViewModel)
        {
            // Uses the application's dispatcher when a WPF Application exists, otherwise the
            // dispatcher of the thread that builds the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // Checked before the cast so a null parameter can't throw; a parameter that isn't a
            // boxed Commands value still throws InvalidCastException at the cast below.
            if (parameter == null)
                return;
            var parameterCommand = (Commands)parameter;
            // Return empty function
            if (_ucViewModel.CurrentFunctionTwinDigitalOutput != null && parameter != null)
            {

                // A command that this function doesn't offer is ignored silently, so nothing
                // reaches the communication manager.
                if (_ucViewModel.CurrentFunctionTwinDigitalOutput.RawFunction.AvailableLiveCommands.ContainsKey(parameterCommand))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTwinDigitalOutput.RawFunction.AvailableLiveCommands[parameterCommand].GetSmartDuplineCommand());
                }
            }
            // Return empty function
            else if (_ucViewModel.CurrentFunctionTwinAnalogueOutput != null && parameter != null)
            {
                if (_ucViewModel.CurrentFunctionTwinAnalogueOutput.RawFunction.AvailableLiveCommands.ContainsKey(parameterCommand))
                {
                    var commandToSend = _ucViewModel.CurrentFunctionTwinAnalogueOutput.RawFunction.AvailableLiveCommands[parameterCommand];
                    // Only SetActionIntervalValue gets a value written in; every other analogue
                    // command is sent with whatever Value its entry already holds.
                    if (parameterCommand == Commands.SetActionIntervalValue)
                    {
                        // Invariant culture keeps the conversion independent of the machine's
                        // regional settings. Text that isn't a whole number throws from Convert,
                        // and Execute doesn't catch it.
                        commandToSend.Value = Convert.ToInt32(_ucViewModel.SetWorkHourCurrentValue, CultureInfo.InvariantCulture);
                    }

                    CurrInstallation.CommunicationManager.SendCommand(commandToSend.GetSmartDuplineCommand());
                }
            }
        }
    }
}
