/*
 * Commands for the module-update view model: ExitCommand calls BeforeExit and PanelCommand calls
 * UpdateModuleDriverCommand; both are always executable.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.ModuleUpdate.Commands
{
    public class ExitCommand : ICommand
    {
        private readonly ModuleUpdateViewModel _vm;
        public ExitCommand(ModuleUpdateViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly ModuleUpdateViewModel _vm;
        public PanelCommand(ModuleUpdateViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public void Execute(object parameter) => _vm.UpdateModuleDriverCommand();
        public event EventHandler CanExecuteChanged;
    }
}
