/*
 * Command object for the digital thermostat command view, created by
 * UcDuplineDigitalThermostatCommandViewModel with itself as argument. It keeps the WPF
 * application's dispatcher, or the current thread's when no application exists, and reports itself
 * executable whenever a view model was supplied.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Options;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDigitalThermostatFunction
{
    public class SendDataCommand : ICommand
    {
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        private readonly UcDuplineDigitalThermostatCommandViewModel _ucViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Returns false only for a null view model; the parameter is not inspected.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucViewModel == null)
            {
                return false;
            }

            return true;
        }

        public SendDataCommand(UcDuplineDigitalThermostatCommandViewModel ucViewModel)
        {
            _dispatcher = Application.Current != null
                ? Application.Current.Dispatcher
                : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucViewModel = ucViewModel;
        }

        public void Execute(object parameter)
        {
            var currentFunction = _ucViewModel.CurrentFunction;
        }
    }
}
