/*
 * ICommand that sends a live command of the hour-counting function to the installation's
 * communication manager. Execute looks up the Commands parameter in the function's
 * AvailableLiveCommands. It stops when the function, the parameter or the key is missing. For
 * SetTimerValue it first copies the view model's ValueCurrentValue into the command's Value and
 * then sends.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.HourCountingFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    public class SendDataCommand : ICommand
    {
        #region Fields

        private readonly UcHourCountingCommandViewModel _ucViewModel;

        #endregion

        #region Properties

        public event EventHandler CanExecuteChanged;

        private static Installation CurrInstallation => Installation.GetInstance();

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        #endregion

        #region Methodss

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        public SendDataCommand(UcHourCountingCommandViewModel ucViewModel)
        {
            // Takes the Application's dispatcher when an Application is running, else the
            // constructing thread's dispatcher.
            Dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction == null || parameter == null) return;

            // The parameter must be a boxed Commands value; any other object makes this cast
            // throw.
            var selectedCommand = (Commands)parameter;

            if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(selectedCommand) == false
                ) return;

            var command = _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[selectedCommand];

            // Only the timer command carries the user's number. With the view model's starting
            // value of 50, command.Value becomes 50 before GetSmartDuplineCommand() builds what is
            // sent. Every other command goes out with the Value it already holds.
            if (selectedCommand == Commands.SetTimerValue)
                command.Value = Convert.ToInt32(_ucViewModel.ValueCurrentValue, CultureInfo.InvariantCulture);

            CurrInstallation.CommunicationManager.SendCommand(command.GetSmartDuplineCommand());
        }

        #endregion
    }
}
