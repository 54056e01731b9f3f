/*
 * Sends a live command chosen on the siren command panel to the installation. Execute reads the
 * Commands value passed as the command parameter and checks that the siren function held by
 * UcSirenCommandViewModel offers it. It then passes the result of GetSmartDuplineCommand to the
 * installation's CommunicationManager. CanExecute only requires that a view model was supplied.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SirenFunction
{
    #region SendDataCommand
    public class SendDataCommand : ICommand
    {
        #region Variables
        private readonly UcSirenCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        #endregion Variables

        #region ICommand Members

        public event EventHandler CanExecuteChanged;
        #endregion ICommand Members

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        private static FENTATIA.Model.Installation.Installation CurrInstallation
        {
            // Fetches the installation singleton through GetInstance on each access rather than
            // keeping it in a field.
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }

        #region Constructor,Initialize
        public SendDataCommand(UcSirenCommandViewModel ucViewModel)
        {
            // Falls back to the constructing thread's dispatcher when no WPF Application object
            // exists.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }
        #endregion
        #region ICommand Members

        public void Execute(object parameter)
        {
            if (_ucViewModel.CurrentFunction != null)
            {
                if (parameter != null)
                {
                    // The parameter must be a boxed Commands value, the same type as the view
                    // model's TurnOffParameter; another type throws InvalidCastException here.
                    FENTATIA.Model.LiveCommands.Commands cmd = (FENTATIA.Model.LiveCommands.Commands)parameter;
                    // Commands missing from the function's dictionary are skipped without sending
                    // anything.
                    if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(cmd))
                    {
                        CurrInstallation.CommunicationManager.SendCommand(_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[cmd].GetSmartDuplineCommand());
                    }
                }
            }
        }
        #endregion
    }
    #endregion

}
