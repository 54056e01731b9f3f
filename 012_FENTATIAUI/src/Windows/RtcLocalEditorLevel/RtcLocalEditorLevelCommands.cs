using System;
using System.Windows.Input;

namespace FENTATIA.UI.Windows.RtcLocalEditorLevel
{
    /// <summary>
    /// Exit and panel commands of RtcLocalEditorLevelViewModel, as the live editors have them: always enabled, so
    /// CanExecuteChanged is never raised; the panel command saves.
    /// </summary>
    public class ExitCommand : ICommand
    {
        private readonly RtcLocalEditorLevelViewModel _vm;
        public ExitCommand(RtcLocalEditorLevelViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.BeforeExit();
        public event EventHandler CanExecuteChanged;
    }
    public class PanelCommand : ICommand
    {
        private readonly RtcLocalEditorLevelViewModel _vm;
        public PanelCommand(RtcLocalEditorLevelViewModel vm) => _vm = vm;
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _vm.SaveCommand();
        public event EventHandler CanExecuteChanged;
    }
}
