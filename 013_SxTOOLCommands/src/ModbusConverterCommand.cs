/*
 * Opens the converter manager window as a modal dialog from the main view. Availability comes from
 * MainViewExecuteGenericCommand, and the parameter is ignored.
 */
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Windows.ConverterManager;

namespace SxTOOL.Commands
{
    internal class ModbusConverterCommand : MainViewExecuteGenericCommand
    {
        public ModbusConverterCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            ConverterManagerWindow window = new ConverterManagerWindow();
            window.ShowDialog();
        }
    }
}
