/*
 * Sends the live command chosen for a twin output group function. The parameter is cast to
 * Commands and looked up in the digital group's available live commands, or in the analogue
 * group's when no digital group is set. The entry's GetSmartDuplineCommand() result goes to the
 * installation's communication manager. Unlike the single-function command, no value is written
 * into the command first. A null parameter, a missing function or an unlisted command sends
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueGroupFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        #region Properties

        private readonly UcTwinOutputDigitalAnalogueGroupCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            // Only checks that a view model was given, not whether a group function was resolved,
            // so Execute may run and send nothing.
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
        public SendDataCommand(UcTwinOutputDigitalAnalogueGroupCommandViewModel ucViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // Return empty function
            if (_ucViewModel.CurrentFunctionTwinDigitalOutputGroup != null && parameter != null)
            {
                // Reached only with a non-null parameter; anything that isn't a boxed Commands
                // value throws InvalidCastException here.
                var parameterCommand = (Commands)parameter;

                if (_ucViewModel.CurrentFunctionTwinDigitalOutputGroup.RawFunction.AvailableLiveCommands
                    .ContainsKey(parameterCommand))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTwinDigitalOutputGroup.RawFunction.AvailableLiveCommands[parameterCommand].GetSmartDuplineCommand());
                }
            }
            // Return empty function
            else if (_ucViewModel.CurrentFunctionTwinAnalogueOutputGroup != null && parameter != null)
            {
                // The view model's constructor fills at most one of the two groups, so this branch
                // covers the analogue case.
                var parameterCommand = (Commands)parameter;

                if (_ucViewModel.CurrentFunctionTwinAnalogueOutputGroup.RawFunction.AvailableLiveCommands.ContainsKey(parameterCommand))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunctionTwinAnalogueOutputGroup.RawFunction.AvailableLiveCommands[parameterCommand].GetSmartDuplineCommand());
                }
            }
        }
    }
}
