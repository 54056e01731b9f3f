/*
 * Passes the result of a CSV save-file dialog straight to
 * ModbusAddressHelper.CreateModbusCsvMapFile, which writes the Modbus address map. What happens
 * when the user cancels is left to that helper.
 */
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace SxTOOL.Commands
{
    internal class CreateModbuscsvMapCommand : MainViewExecuteGenericCommand
    {
        public CreateModbuscsvMapCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            ModbusAddressHelper.CreateModbusCsvMapFile(ConfigurationModel.Dialog.GetSaveFileDialog(".csv", "*.csv|*.csv", "Modbus"));
        }
    }
}
