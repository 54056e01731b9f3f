/*
 * Command bound to the detail view model: Execute writes -1 to level and colour through its
 * setters, which notify and refresh IsNotScenery, and clears both flag selections with 0;
 * CanExecute is always true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SmartLightAction
{
    public class ResetCommand : ICommand
    {
        private UcSmartLightActionDetailViewModel _vm;

        public ResetCommand(UcSmartLightActionDetailViewModel vm)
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
            _vm.LevelCurrentValue = -1;
            _vm.ColourCurrentValue = -1;
            _vm.OptionSetSelected = 0;
            _vm.EnableAutomationSetSelected = 0;
        }
    }
}
