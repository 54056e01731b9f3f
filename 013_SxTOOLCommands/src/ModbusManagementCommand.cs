/*
 * Opens the Modbus management window modally and returns once it closes; the command parameter is
 * not used.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.ModbusManagement;

namespace SxTOOL.Commands
{
    internal class ModbusManagementCommand : MainViewExecuteGenericCommand
    {
        public ModbusManagementCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }
        public override void Execute(object parameter)
        {
            var window = new ModbusManagement();
            window.ShowDialog();
        }
    }
}
