/*
 * Enables and runs the bridge disconnect action, following the same pattern as the connect
 * command. CanExecuteChanged is raised through the captured dispatcher when BridgeIpAddress or
 * BridgePassword changes, and Execute runs the view model's BridgeDisconnection on a newly started
 * thread.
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
    /// Command to disconnect the modbus bridge connection
    /// </summary>
    public class BridgeDisconnectCommand : ICommand
    {
        UcPanelDriverTestBridgeViewModel _vm;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public BridgeDisconnectCommand(UcPanelDriverTestBridgeViewModel vm)
        {
            _vm = vm;
            // Falls back to the constructing thread's dispatcher when there is no current
            // Application.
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

        /// <summary>
        /// Enablement depends only on a non-blank IP address and a non-empty password, not on
        /// IsConnected. The view model separately exposes DisconnectActionVisibility, which is
        /// Collapsed while IsConnected is false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!string.IsNullOrWhiteSpace(_vm.BridgeIpAddress))
                if (_vm.BridgePassword?.Length > 0)
                    return true;

            return false;
        }

        public void Execute(object parameter)
        {
            // Nothing keeps a reference to the thread, so each Execute starts another independent
            // one running BridgeDisconnection.
            new Thread(() =>
                       {
                           _vm.BridgeDisconnection();
                       }).Start();
        }

        #endregion ICommand Members
    }
}
