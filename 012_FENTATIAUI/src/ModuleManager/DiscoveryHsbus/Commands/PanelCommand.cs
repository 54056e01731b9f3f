/*
 * Forwards each panel command to the view model's PanelCmdExecute; CanExecute always returns true.
 */
using System.Windows.Input;
using System;

namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus.Commands
{
    public class PanelCommand : ICommand
    {
        private DiscoveryHsbusViewModel _vm;
        public event EventHandler CanExecuteChanged;

        public PanelCommand(DiscoveryHsbusViewModel vm)
        {
            _vm = vm;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter reaches PanelCmdExecute, which ignores it; a parameter that is not
            // a string throws InvalidCastException here.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
