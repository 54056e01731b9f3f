/*
 * Enables and runs the bridge connect action for the bridge test panel. The command listens to the
 * view model's PropertyChanged and, whenever BridgeIpAddress or BridgePassword changes, raises
 * CanExecuteChanged through InvokeIfRequired on the captured dispatcher, so its enabled state
 * follows those two inputs. Execute starts a new thread that calls the view model's
 * BridgeConnection, so the connect work runs apart from the caller's thread.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest.Bridge;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    /// <summary>
    /// Command to connect the modbus bridge
    /// </summary>
    public class BridgeConnectCommand : ICommand
    {
        UcPanelDriverTestBridgeViewModel _vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public BridgeConnectCommand(UcPanelDriverTestBridgeViewModel vm)
        {
            _vm = vm;
            // The application's dispatcher is used when an Application exists; otherwise the
            // dispatcher of the thread constructing the command is taken.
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
                case "BridgeIpAddress":
                case "BridgePassword":
                    Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
                    break;
            }
        }

        public bool CanExecute(object parameter)
        {
            // Both inputs are required. An IP address that is null, empty or only whitespace
            // disables the command, and so does a null or empty password, because a null password
            // gives null from ?.Length and null > 0 is false.
            if (!string.IsNullOrWhiteSpace(_vm.BridgeIpAddress))
                if (_vm.BridgePassword?.Length > 0)
                    return true;

            return false;
        }

        public void Execute(object parameter)
        {
            new Thread(() =>
                       {
                           _vm.BridgeConnection();
                       }).Start();
        }

        #endregion ICommand Members
    }
}
