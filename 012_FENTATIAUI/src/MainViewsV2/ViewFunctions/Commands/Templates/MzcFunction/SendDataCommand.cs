/*
 * Turns a button's command parameter into a message to the controller for the current car-park
 * zone function. Execute first checks that a function is loaded and that it offers the command. It
 * then sends either a parameter set-value or the live command's own message.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MzcFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Sends the car-park zone's live commands: an overwrite command writes the view model's
    /// current value into its option, any other available command is sent as it is.
    /// </summary>
    public class SendDataCommand : ICommand
    {
        private readonly UcMzcCommandViewModel _ucViewModel;

        public event EventHandler CanExecuteChanged;

        public SendDataCommand(UcMzcCommandViewModel ucViewModel)
        {
            _ucViewModel = ucViewModel;
        }

        public bool CanExecute(object parameter)
        {
            // This only checks that a view model was given; whether the function offers the
            // command is tested in Execute.
            return _ucViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction == null || parameter == null) return;
            // The parameter must be a boxed Commands value. A command that the function does not
            // list in AvailableLiveCommands is ignored, and nothing is sent.
            var command = (Commands)parameter;
            if (!_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(command)) return;
            var options = _ucViewModel.CurrentFunction.Options;
            switch (command)
            {
                case Commands.OverWriteAvailableBays:
                    // Sends the option's UId as the parameter id together with the view model's
                    // current value, for example 12 for available bays.
                    SetValue(options.OverWriteAvailableBays.UId, _ucViewModel.OverWriteAvailableBaysCurrentValue);
                    break;
                case Commands.OverWriteCarInTransit:
                    SetValue(options.OverWriteCarInTransit.UId, _ucViewModel.OverWriteCarInTransitCurrentValue);
                    break;
                case Commands.OverWriteOverTotalAvailable:
                    SetValue(options.OverWriteOverTotalAvailable.UId, _ucViewModel.OverWriteOverTotalAvailableCurrentValue);
                    break;
                default:
                    // The indexer reads the same dictionary checked above, so the key is known to
                    // be present.
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command].GetSmartDuplineCommand());
                    break;
            }
        }

        private static void SetValue(int paramId, long value)
        {
            // Invariant culture keeps the number's text the same on any machine; for example, -3
            // becomes "-3".
            var paramSetValue = new Param_SetValue { ParamId = paramId, ParamData = value.ToString(CultureInfo.InvariantCulture) };
            CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(paramSetValue));
        }

        private static Installation CurrInstallation => Installation.GetInstance();
    }
}
