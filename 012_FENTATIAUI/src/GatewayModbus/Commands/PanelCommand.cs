/*
 * Routes a bound UI command to the gateway view model as a command name; a null parameter becomes
 * an empty name, and a non-string parameter makes the cast throw.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.GatewayModbus.Commands
{
    public class PanelCommand : ICommand
    {
        private GatewayModbusViewModel _vm;
        public event EventHandler CanExecuteChanged;
        public bool CanExecute(object parameter) { return true; }
        public void Execute(object parameter)
        {
            string cmdName = "";
            if (parameter != null)
                cmdName = (string)parameter;
            _vm.PanelCmdExecute(cmdName);
        }
        public PanelCommand(GatewayModbusViewModel vm) { _vm = vm; }
    }
}
