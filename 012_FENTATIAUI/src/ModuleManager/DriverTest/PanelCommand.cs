using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.DriverTest
{
    /// <summary>
    /// Forwards panel actions to the driver test view model; the command parameter is passed
    /// through as the panel command name.
    /// </summary>
    public class PanelCommand : ICommand
    {
        private readonly DriverTestViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(DriverTestViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
