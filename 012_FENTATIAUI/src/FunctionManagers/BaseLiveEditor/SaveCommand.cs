/*
 * Command behind the live editor's save action: Execute calls SaveCommand on the view model, which
 * stops the timer, runs OnSave and sets IsDone so that the window closes.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public class SaveCommand : ICommand
    {
        private readonly LiveEditorBaseViewModel _vm;

        #region ICommand

        public event EventHandler CanExecuteChanged;

        public SaveCommand(LiveEditorBaseViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.SaveCommand();
        }

        #endregion
    }
}
