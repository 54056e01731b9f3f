/*
 * Cancel command for the delete dialog. It can always execute; it clears IsOk, so no deletion
 * starts, and it sets IsDone, which makes the dialog window close.
 */
using System.Windows.Input;
using FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete;

namespace FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete.Commands
{
    public class CommandCancel : ICommand
    {
        DatabaseDeleteViewModel _vm;

        public event System.EventHandler CanExecuteChanged = delegate {};

        public CommandCancel(DatabaseDeleteViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.IsOk = false;
            _vm.IsDone = true;
        }
    }
}
