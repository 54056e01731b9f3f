/*
 * Turns a button press on the sequence command panel into a live command sent to the installation.
 * The command parameter names a live command. Execute looks it up in the sequence function's
 * AvailableLiveCommands and, if it is there, hands the result of GetSmartDuplineCommand to the
 * installation's CommunicationManager.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceFunction
{
    #region SendDataCommand
    public class SendDataCommand : ICommand
    {
        #region Variables
        private readonly UcSequenceCommandViewModel _ucViewModel;
        #endregion Variables

        #region ICommand Members

        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        private static FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public bool CanExecute(object parameter)
        {
            return _ucViewModel != null;
        }

        #region Constructor,Initialize
        public SendDataCommand(UcSequenceCommandViewModel ucViewModel)
        {
            // Uses the WPF application's dispatcher when an Application object exists, otherwise
            // the dispatcher of the thread that builds the command.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }
        #endregion

        #region ICommand Members

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction == null || parameter == null)
            {
                return;
            }

            // The parameter must be a boxed Commands value; any other type throws
            // InvalidCastException at this cast.
            FENTATIA.Model.LiveCommands.Commands cmd = (FENTATIA.Model.LiveCommands.Commands)parameter;
            // A command the function does not offer is ignored, so nothing is sent.
            if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(cmd))
            {
                CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[cmd].GetSmartDuplineCommand());
            }
        }
        #endregion
    }
    #endregion
}
