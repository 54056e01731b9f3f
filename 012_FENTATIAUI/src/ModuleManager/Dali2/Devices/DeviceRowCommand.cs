/*
 * Routes a row-level command string to the device view model's row handler, kept apart from panel
 * commands; like the panel command, it is always executable.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    public class DeviceRowCommand : ICommand
    {
        private readonly DeviceViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public DeviceRowCommand(DeviceViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The parameter must be a string or null, or the cast throws InvalidCastException.
            _vm.DeviceRowCmdExecute((string)parameter);
        }
    }
}
