using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.ProfileEditor
{
    /// <summary>
    /// Exit and panel commands of ProfileEditorViewModel, as the module update window has them: always enabled, so
    /// CanExecuteChanged is never raised.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly ProfileEditorViewModel _vm;
        public ExitCommand(ProfileEditorViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly ProfileEditorViewModel _vm;
        public PanelCommand(ProfileEditorViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.PanelCmdExecute((string)parameter);
        public event EventHandler CanExecuteChanged;
    }
}
