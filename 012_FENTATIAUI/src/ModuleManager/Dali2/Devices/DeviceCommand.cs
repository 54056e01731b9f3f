/*
 * Forwards a panel command string to the device view model's panel handler; CanExecute is always
 * true, so bound controls are never disabled by this command.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    public class DeviceCommand : ICommand
    {
        private readonly DeviceViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public DeviceCommand(DeviceViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter passes through as null; any non-string parameter throws
            // InvalidCastException at this cast.
            _vm.PanelCmdExecute((string) parameter);
        }
    }
}
