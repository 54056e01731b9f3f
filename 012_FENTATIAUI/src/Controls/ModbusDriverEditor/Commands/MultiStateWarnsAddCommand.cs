/*
 * Adds a new multi-state warning translation to the variable held by the multi-state panel view
 * model. The command is always enabled and never raises CanExecuteChanged. When DriverVariableData
 * is null, execution does nothing.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable;
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class MultiStateWarnsAddCommand : ICommand
    {
        private UcPanelVariableMultiStateViewModel _vm;

        public MultiStateWarnsAddCommand(UcPanelVariableMultiStateViewModel vm)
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
            AddNewDigitalWarn();
        }

        private void AddNewDigitalWarn()
        {
            if (_vm.DriverVariableData != null)
                _vm.AddNewMultiStateWarnTranslation(_vm.DriverVariableData);
        }
    }
}
