/*
 * A command that adds a new digital warn translation to the current driver variable of a
 * UcPanelVariableDigitalViewModel. It is always enabled and never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class DigitalWarnsAddCommand : ICommand
    {
        PanelVariable.UcPanelVariableDigitalViewModel _vm;

        public DigitalWarnsAddCommand(PanelVariable.UcPanelVariableDigitalViewModel vm)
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
            // The parameter is ignored. Nothing happens while no driver variable is loaded.
            if (_vm.DriverVariableData != null)
            {
                _vm.AddNewDigitalWarnTranslation(_vm.DriverVariableData);
            }
        }
    }
}
