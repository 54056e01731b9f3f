/*
 * Two commands for the V1 view model: ResetCommand pushes -1 into level and colour and 0 into both
 * selections through the view model's setters, so notifications and the IsNotScenery update
 * follow; ResetUserEditedDataCommand keeps a view-model reference and always reports CanExecute
 * true.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.SmartLightActionV1
{
    public class ResetCommand : ICommand
    {
        private UcSmartLightActionV1ViewModel _vm;

        public ResetCommand(UcSmartLightActionV1ViewModel vm)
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
            // Literal 0 converts implicitly to any enum and replaces the raw stored bits,
            // including any outside the current mask.
            _vm.OptionSetSelected = 0;
            _vm.EnableAutomationSetSelected = 0;
        }
    }


    public class ResetUserEditedDataCommand : ICommand
    {
        private UcSmartLightActionV1ViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public ResetUserEditedDataCommand(UcSmartLightActionV1ViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
        }
    }
}
