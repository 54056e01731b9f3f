/*
 * Stops a running driver test by clearing the driver-test view model's IsWorking flag. The command
 * is enabled only while IsWorking is true. It re-raises CanExecuteChanged through the captured
 * dispatcher each time IsWorking changes, so it turns on when work starts and off once Execute
 * clears the flag.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class DriverTestStopCommand : ICommand
    {
        UcPanelDriverTestViewModel _vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public DriverTestStopCommand(UcPanelDriverTestViewModel vm)
        {
            _vm = vm;
            _dispatcher = Application.Current != null
                              ? Application.Current.Dispatcher
                              : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsWorking":
                    Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
                    break;
            }
        }

        /// <summary>
        /// The parameter is ignored, and the result is exactly IsWorking.
        /// </summary>
        public bool CanExecute(object RulesSourceItem)
        {
            if (_vm.IsWorking)
                return true;

            return false;
        }

        public void Execute(object RulesSourceItem)
        {
            // The set goes through the same dispatcher path used for CanExecuteChanged. The view
            // model's resulting PropertyChanged for IsWorking comes back into this command's
            // handler, which disables it.
            Dispatcher.InvokeIfRequired(() => _vm.IsWorking = false);
        }

        #endregion ICommand Members
    }
}
