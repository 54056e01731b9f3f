using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.ProjectSettings.Modbus
{
    /// <summary>
    /// Exit and panel commands of ModbusSettingsViewModel, as the module update window has them: always enabled, so
    /// CanExecuteChanged is never raised.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly ModbusSettingsViewModel _vm;
        public ExitCommand(ModbusSettingsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly ModbusSettingsViewModel _vm;
        public PanelCommand(ModbusSettingsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.SaveCommand();
        public event EventHandler CanExecuteChanged;
    }
}
