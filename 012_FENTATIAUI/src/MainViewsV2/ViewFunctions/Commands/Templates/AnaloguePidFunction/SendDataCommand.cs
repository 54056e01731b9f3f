using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnaloguePidFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;

    /// <summary>
    /// Class SendDataCommand.
    /// Provides the command to send a live command of the analogue PID function
    /// </summary>
    /// <seealso cref="System.Windows.Input.ICommand" />
    public class SendDataCommand : ICommand
    {
        #region [rgion] Fields

        /// <summary>
        /// CanExecute only tests that this reference was given; it checks neither the function nor
        /// the parameter.
        /// </summary>
        private readonly UcAnaloguePidCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion [endregion]

        #region [region] Events

        public event EventHandler CanExecuteChanged;

        #endregion [endregion]

        #region [region] Properties

        /// <summary>
        /// Protected Dispatcher
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion [endregion]

        #region [region] Methods

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter) => _ucViewModel != null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendDataCommand"/> class.
        /// </summary>
        /// <param name="ucViewModel">The command view model.</param>
        public SendDataCommand(UcAnaloguePidCommandViewModel ucViewModel)
        {
            // Application.Current is null when no WPF Application object exists, so the dispatcher
            // of the constructing thread is used instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // Nothing is sent when the view model found no PID function or when the button passes
            // no parameter.
            if (_ucViewModel.CurrentFunction != null && parameter != null)
            {
                // The parameter must be a boxed Commands value or its underlying integer type;
                // anything else throws InvalidCastException.
                var selectedCommand = (Commands)parameter;
                // Commands the function does not offer are dropped without feedback.
                if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(selectedCommand))
                {
                    CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[selectedCommand].GetSmartDuplineCommand());
                }
            }
        }

        #endregion [endrefion]

        #region [region] Helper

        /// <summary>
        /// Resolved on each access, so a send goes through the installation current at execution
        /// time.
        /// </summary>
        private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();

        #endregion [endregion]
    }
}
