/*
 * Sends a live command of the temperature-zone view model's current function to the installation's
 * communication manager. Execute casts the parameter to a Commands value, looks it up in that
 * function's AvailableLiveCommands and sends the entry's GetSmartDuplineCommand result; a null
 * function, a null parameter or an absent key sends nothing.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TemperatureZoneFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        /// <summary>
        /// Never raised in this class, so a bound control does not re-query CanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged;
        static Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }
        readonly UcTemperatureZoneCommandViewModel _ucViewModel;

        public bool CanExecute(object parameter)
        {
            // True whenever a view model was supplied, even if its CurrentFunction is still null.
            return this._ucViewModel != null;
        }
        public SendDataCommand(UcTemperatureZoneCommandViewModel ucViewModel)
        {
            // Uses the running Application's dispatcher, or the constructing thread's when
            // Application.Current is null.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }
        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction != null)
            {
                if (parameter != null)
                {
                    // Throws InvalidCastException if the bound parameter is not a Commands value.
                    Commands c = (Commands)parameter;
                    if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(c))
                    {
                        CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[c].GetSmartDuplineCommand());
                    }
                }
            }
        }
    }
}
