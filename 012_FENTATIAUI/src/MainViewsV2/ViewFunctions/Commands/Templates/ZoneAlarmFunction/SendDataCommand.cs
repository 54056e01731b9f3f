/*
 * Forwards a button's Commands value for the view model's FnIntruderSec002 function to the
 * installation's communication manager. It does so only if that function lists the command among
 * its available live commands; otherwise nothing is sent.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ZoneAlarmFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        #region Properties

        private readonly UcZoneAlarmCommandViewModel _ucViewModel;
        #endregion

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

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

        #region Async Command

        /// <summary>
        /// Set once in the constructor: the application's dispatcher, or the constructing thread's
        /// dispatcher when no WPF Application exists.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        #endregion
        public SendDataCommand(UcZoneAlarmCommandViewModel ucViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // Return empty function
            if (_ucViewModel.CurrentFunction == null || parameter == null)
            {
                // Nothing can be sent without a resolved function or a parameter; returning here
                // also keeps the cast below from seeing null.
                return;

            }
            // A parameter that isn't a boxed Commands value throws InvalidCastException.
            var parameterCommand = (Commands)parameter;

            if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(parameterCommand))
            {
                // The entry's GetSmartDuplineCommand() result is what goes to the communication
                // manager.
                CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[parameterCommand].GetSmartDuplineCommand());
            }
        }
        #endregion
    }
}
