/*
 * Sends an on, off, toggle or automation live command for a cooling or heating temperature-system
 * function. Execute checks the cool function first and returns after it, so the heat function is
 * used only when no cool function is set. In either branch the parameter is cast to Commands and
 * sent to the communication manager only if that function lists it in AvailableLiveCommands.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.IO;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ControlOnOffFunction
{
    using Commands = global::FENTATIA.Model.LiveCommands.Commands;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// send command button
    /// </summary>
    public class SendDataCommand : ICommand
    {
        #region Constructors and Destructor

        public SendDataCommand(UcControlOnOffCommandViewModel ucViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists.
            _dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        #endregion

        #region Properties
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion

        #region Public Methods

        public bool CanExecute(object parameter)
        {
            // Only checks that a view model was supplied. Per-command availability is decided
            // inside Execute.
            return _ucViewModel != null;
        }

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunctionFnTemperatureSystemCool001 != null)
            {
                // The button parameter must be a boxed Commands value, as set through the view
                // model's *Parameter properties.
                var cmd = (Commands)parameter;

                // A command the function does not offer is silently dropped.
                if (_ucViewModel.CurrentFunctionFnTemperatureSystemCool001.RawFunction.AvailableLiveCommands.
                    ContainsKey(cmd))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel
                        .CurrentFunctionFnTemperatureSystemCool001.RawFunction.AvailableLiveCommands[cmd]
                        .GetSmartDuplineCommand());
                }
                // Returning here means that when both functions are set, only the cool one
                // receives commands.
                return;
            }
            // Reached only when no cool function was resolved. The same lookup-then-send rule
            // applies to the heat function.
            if (_ucViewModel.CurrentFunctionFnTemperatureSystemHeat002 != null)
            {
                var cmd = (Commands)parameter;

                if (_ucViewModel.CurrentFunctionFnTemperatureSystemHeat002.RawFunction.AvailableLiveCommands.
                    ContainsKey(cmd))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel
                        .CurrentFunctionFnTemperatureSystemHeat002.RawFunction.AvailableLiveCommands[cmd]
                        .GetSmartDuplineCommand());
                }
            }
        }

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Fields

        private readonly UcControlOnOffCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion
    }
}
