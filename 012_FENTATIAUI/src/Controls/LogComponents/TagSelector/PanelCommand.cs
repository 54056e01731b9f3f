/*
 * Forwards each execution to TagSelectorViewModel.PanelCmdExecute with the parameter cast to
 * string, so a non-string parameter throws; CanExecute returns true, so bound controls stay
 * enabled.
 */
using System;
using System.Windows.Input;
using FENTATIA.UI.Controls.LogComponents.TagSelector;

namespace FENTATIA.UI.Controls.LogComponents.TagSelector
{
    public class PanelCommand : ICommand
    {
        private readonly TagSelectorViewModel _vm;

        public PanelCommand(TagSelectorViewModel vm)
        {
            _vm = vm;
        }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
