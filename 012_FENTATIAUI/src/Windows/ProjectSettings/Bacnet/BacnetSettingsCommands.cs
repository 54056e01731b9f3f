using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.ProjectSettings.Bacnet
{
    /// <summary>
    /// Exit and panel commands of BacnetSettingsViewModel, as the module update window has them: always enabled, so
    /// CanExecuteChanged is never raised.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly BacnetSettingsViewModel _vm;
        public ExitCommand(BacnetSettingsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly BacnetSettingsViewModel _vm;
        public PanelCommand(BacnetSettingsViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.SaveCommand();
        public event EventHandler CanExecuteChanged;
    }
}
