/*
 * Starts a Modbus test read from the driver test panel view model. The command watches the
 * properties that decide whether a request can be sent: the selected tab, connection settings,
 * selected frame, request count, bridge connection and busy flag. For each of them it re-raises
 * CanExecuteChanged through the captured dispatcher. Execute runs SendModbusRequest on a new
 * thread, so property changes raised during the request may arrive off the UI thread, which is why
 * the refresh is routed through the dispatcher.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NLog;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class DriverTestReadCommand : ICommand
    {
        private UcPanelDriverTestViewModel _vm;

        #region -- Constructors ------------------------------
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public DriverTestReadCommand(UcPanelDriverTestViewModel vm)
        {
            _vm = vm;
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }
        #endregion -- Constructors -----------------------------


        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_vm.SelectedTab):
                case nameof(_vm.ComPortSelectedItem):
                case nameof(_vm.FrameSelectedItem):
                case nameof(_vm.BridgeIsConnected):
                case nameof(_vm.NumberOfRequests):
                case nameof(_vm.GatewayIpAddress):
                case nameof(_vm.IpAddress):
                case nameof(_vm.IsWorking):
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        CanExecuteChanged?.Invoke(this, new EventArgs());
                    }, DispatcherPriority.Normal);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Nothing can start while IsWorking is true. Each transport tab has its own requirements:
        /// RTU needs a COM port, a frame and NumberOfRequests above zero. TCP and UWP replace the
        /// COM port with a non-blank IP or gateway address. The bridge tab only needs
        /// BridgeIsConnected. Any other tab returns false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (!_vm.IsWorking)
            {
                if (_vm.SelectedTab == PanelDriverTestTabEnum.TabRtu && _vm.ComPortSelectedItem != null && _vm.FrameSelectedItem != null && _vm.NumberOfRequests > 0)
                    return true;
                if (_vm.SelectedTab == PanelDriverTestTabEnum.TabTcp && !String.IsNullOrWhiteSpace(_vm.IpAddress) && _vm.FrameSelectedItem != null && _vm.NumberOfRequests > 0)
                    return true;
                if (_vm.SelectedTab == PanelDriverTestTabEnum.TabUwp && !String.IsNullOrWhiteSpace(_vm.GatewayIpAddress) && _vm.FrameSelectedItem != null && _vm.NumberOfRequests > 0)
                    return true;
                if (_vm.SelectedTab == PanelDriverTestTabEnum.TabBridge && _vm.BridgeIsConnected == true)
                    return true;
            }
            return false;
        }

        public void Execute(object parameter)
        {
            // A new thread is created for each execution. A Thread is foreground by default, so a
            // running request keeps the process alive until it returns.
            var thread = new Thread(() => { _vm.SendModbusRequest(); });
            thread.Start();
        }
    }
}
