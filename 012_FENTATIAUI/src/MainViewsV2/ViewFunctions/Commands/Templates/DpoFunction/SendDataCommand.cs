/*
 * Sends a new counter value for a Dpo function to the installation when one of three overwrite
 * commands runs. UcDpoCommandViewModel creates the command. Its CurrentFunction supplies the live
 * commands the function offers and the option ids, and its three current-value properties supply
 * the numbers. Execute checks that the function offers the Commands value passed as parameter,
 * normalises the matching value through a double with the invariant culture, pairs it with the
 * option's UId in a Param_SetValue and hands it to the installation's communication manager.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DpoFunction
{
    using FENTATIA.Model.LiveCommands;

    public class SendDataCommand : ICommand
    {
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly UcDpoCommandViewModel _ucViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Only checks that a view model was given, so Execute may still send nothing for an
        /// unknown or unsupported command.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }

        public SendDataCommand(UcDpoCommandViewModel ucViewModel)
        {
            // Uses the WPF application's dispatcher when an application exists, otherwise the
            // dispatcher of the thread building the command.
            _dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {

            // A null parameter would fail the unboxing below, and every branch reads
            // CurrentFunction, so both are checked first.
            if (_ucViewModel.CurrentFunction != null && parameter != null)
            {
                // The parameter is unboxed to Commands, so a string or other reference type throws
                // InvalidCastException here.
                var command = (Commands)parameter;
                if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(command))
                {
                    if (command == Commands.WriteOverwriteEntryExitCounterVALUE)
                    {
                        var @lCommand = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command];
                        // If the value is the text "12.50", it is read as 12.5 and sent as "12.5".
                        // A null value becomes "0", and non-numeric text throws FormatException.
                        string value = Convert
                            .ToDouble(_ucViewModel.OverwriteEntryExitCounterCurrentValue, CultureInfo.InvariantCulture)
                            .ToString(CultureInfo.InvariantCulture);

                        Param_SetValue paramSetValue = new Param_SetValue();
                        // The option's UId names the parameter the installation changes.
                        paramSetValue.ParamId = _ucViewModel.CurrentFunction.Options.OverwriteEntryExitCounter.UId;
                        paramSetValue.ParamData = value;


                        CurrInstallation.CommunicationManager.SendCommand(
                            CommunicationManagerFactory.GetCommand_ParameterSetValue(paramSetValue));
                    }
                    else if (command == Commands.WriteOverwriteEntryCounterVALUE)
                    {
                        var comnd = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command];

                        // Same conversion and send as the branch above, with the entry counter's
                        // value and option id.
                        string value = Convert
                            .ToDouble(_ucViewModel.OverwriteEntryCounterCurrentValue, CultureInfo.InvariantCulture)
                            .ToString(CultureInfo.InvariantCulture);

                        Param_SetValue paramSetValue = new Param_SetValue();
                        paramSetValue.ParamId = _ucViewModel.CurrentFunction.Options.OverwriteEntryCounter.UId;
                        paramSetValue.ParamData = value;
                        CurrInstallation.CommunicationManager.SendCommand(
                            CommunicationManagerFactory.GetCommand_ParameterSetValue(paramSetValue));
                    }
                    else if (command == Commands.WriteOverwriteExitCounterVALUE)
                    {
                        var cmd = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command];

                        // Same again for the exit counter's value and option id.
                        string value = Convert
                            .ToDouble(_ucViewModel.OverwriteExitCounterCurrentValue, CultureInfo.InvariantCulture)
                            .ToString(CultureInfo.InvariantCulture);

                        Param_SetValue paramSetValue = new Param_SetValue();
                        paramSetValue.ParamId = _ucViewModel.CurrentFunction.Options.OverwriteExitCounter.UId;
                        paramSetValue.ParamData = value;

                        CurrInstallation.CommunicationManager.SendCommand(
                            CommunicationManagerFactory.GetCommand_ParameterSetValue(paramSetValue));
                    }
                }
            }
        }

        /// <summary>
        /// Read on each use, so every send goes to whatever Installation.GetInstance returns at
        /// that moment.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
    }
}
