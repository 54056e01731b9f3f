/*
 * Starts the Modbus TCP/IP slave wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard for part number "TCPIPSLAVE".
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddTCPIPModbusSlaveCommand : MainViewCommand
    {
        public AddTCPIPModbusSlaveCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddTCPIPModbusSlaveCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddTCPIPModbusSlaveCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleModbusTCPIPSlave(Context.LastSelectedLocation);
        }
    }
}
