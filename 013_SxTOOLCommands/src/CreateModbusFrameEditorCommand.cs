/*
 * Opens the Modbus frame editor as a modal window. Execute ignores its parameter and returns only
 * after the editor is closed.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.ModbusManagement;

namespace SxTOOL.Commands
{
    internal class CreateModbusFrameEditorCommand : MainViewExecuteGenericCommand
    {
        public CreateModbusFrameEditorCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            var window = new ModbusFrameEditor();
            window.ShowDialog();
        }
    }
}
