/*
 * Turns a button's command parameter into a live command sent to the installation. Execute takes
 * the view model's current dimmer-sequence function, looks the parameter up in that function's
 * available live commands, converts a match with GetSmartDuplineCommand and hands it to the
 * installation singleton's communication manager.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceDimmerFunction
{
    using Commands = FENTATIA.Model.LiveCommands.Commands;
    public class SendDataCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        private readonly UcSequenceDimmerCommandViewModel _ucViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }

        public SendDataCommand(UcSequenceDimmerCommandViewModel ucViewModel)
        {
            // Falls back to the calling thread's dispatcher when no WPF Application exists, so a
            // dispatcher is always captured.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            // A null parameter, or a view model whose function lookup failed, makes Execute do
            // nothing.
            if (_ucViewModel.CurrentFunction != null && parameter != null)
            {
                // This is an unboxing cast, so the parameter must be a boxed Commands value; a
                // string parameter would throw InvalidCastException here.
                var commandName = (Commands) parameter;
                // A command the function does not offer is skipped and nothing is sent.
                if (_ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(commandName))
                {
                    CurrInstallation.CommunicationManager.SendCommand(
                        _ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[commandName]
                            .GetSmartDuplineCommand());
                }
            }
        }

        private static Installation CurrInstallation
        {
            get { return Installation.GetInstance(); }
        }
    }
}
