/*
 * Sends one live command of a constant-light function to the installation's communication manager
 * when a bound button invokes it. The parameter is cast to Commands and looked up in the current
 * function's AvailableLiveCommands. For the lumen demand-control command, the entry's Value is
 * first set from the view model's LuxCurrentValue, so the chosen level is sent with the command.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ConstantLightFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;
    using FENTATIA.Model.PredefinedFunctions;

    public class SendDataCommand : ICommand
    {
        #region Constructors

        public SendDataCommand(UcConstantLightCommandViewModel ucViewModel)
        {
            _ucViewModel = ucViewModel;
            // Falls back to the current thread's dispatcher when no WPF Application exists, for
            // example when the view model is created outside a running application.
            _dispatcher = Application.Current == null ? System.Windows.Threading.Dispatcher.CurrentDispatcher : Application.Current.Dispatcher;
        }

        #endregion

        #region Properties

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion

        #region Methods

        public bool CanExecute(object parameter)
        {
            // Only checks that a view model was supplied. Whether the function offers the command
            // is checked later, in Execute.
            return _ucViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction == null || parameter == null)
            {
                return;
            }

            // The binding parameter must be a boxed Commands value.
            var command = (Commands)parameter;
            if (!_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(command))
            {
                return;
            }

            var currcmd = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[command];

            // Only the lumen command carries a user-chosen value. It is converted with the
            // invariant culture so regional settings do not affect the result, and it is written
            // onto the entry before GetSmartDuplineCommand builds the outgoing command from it.
            if (command == Commands.SetEN50090Demandcontrol_ConstantLight_Lumen)
            {
                currcmd.Value = Convert.ToInt32(_ucViewModel.LuxCurrentValue, CultureInfo.InvariantCulture);
            }

            CurrInstallation.CommunicationManager.SendCommand(currcmd.GetSmartDuplineCommand());
        }

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Fields

        private readonly UcConstantLightCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion
    }
}
