/*
 * Starts the wizard that adds a COM1 Modbus RTU slave module, giving it the location last selected
 * in the context.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddCom1ModbusSlaveCommand : MainViewCommand
    {
        public AddCom1ModbusSlaveCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddCom1ModbusSlaveCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddCom1ModbusSlaveCommand);


        public override void Execute(object parameter)
        {
            // The command parameter is ignored; only the context's last selected location is
            // passed on.
            WizardHelper.AddModuleModbusRTUCom1Slave(Context.LastSelectedLocation);
        }
    }
}
