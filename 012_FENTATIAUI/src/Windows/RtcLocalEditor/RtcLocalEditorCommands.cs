using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.RtcLocalEditor
{
    /// <summary>
    /// Exit and panel commands of RtcLocalEditorViewModel, as the live editors have them: always enabled, so
    /// CanExecuteChanged is never raised; the panel command saves.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly RtcLocalEditorViewModel _vm;
        public ExitCommand(RtcLocalEditorViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly RtcLocalEditorViewModel _vm;
        public PanelCommand(RtcLocalEditorViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.SaveCommand();
        public event EventHandler CanExecuteChanged;
    }
}
