/*
 * Opens the Modbus driver editor window modally, gated by the view model's ExecuteGenericCommand
 * flag; the parameter is ignored.
 */
using System;
using System.Windows;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Windows.ModbusDriverEditor;

namespace SxTOOL.Commands
{
    internal class ModbusDriverEditorCommand : MainViewExecuteGenericCommand
    {
        public ModbusDriverEditorCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            ModbusDriverEditorWindow modbusDriverEditorWindow = new ModbusDriverEditorWindow();
            modbusDriverEditorWindow.ShowDialog();
        }
    }
}
