/*
 * Routes recent-file panel button clicks to RecentFileViewModel.PanelCmdExecute, passing the
 * command parameter cast to a string; it can always execute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainView.RecentFile
{
    public class PanelCommand : ICommand
    {
        private readonly RecentFileViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public PanelCommand(RecentFileViewModel vm) =>_vm = vm;

        public Boolean CanExecute(Object parameter) => true;

        public void Execute(Object parameter) => _vm.PanelCmdExecute((String)parameter);
    }
}
