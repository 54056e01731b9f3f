/*
 * Command behind the live editor's exit action: Execute calls BeforeExit on the view model given
 * at construction, which stops and unhooks its change-check timer, and CanExecute always returns
 * true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public class ExitCommand : ICommand
    {
        private readonly LiveEditorBaseViewModel _vm;

        #region ICommand

        public event EventHandler CanExecuteChanged;

        public ExitCommand(LiveEditorBaseViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.BeforeExit();
        }

        #endregion
    }
}
