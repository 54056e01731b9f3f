/*
 * Starts the wizard that adds a COM2 Modbus RTU slave module, giving it the location last selected
 * in the context.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddCom2ModbusSlaveCommand : MainViewCommand
    {
        public AddCom2ModbusSlaveCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddCom2ModbusSlaveCommand;
        /// <summary>
        /// nameof keeps this string in step with the flag above if that view-model property is ever
        /// renamed.
        /// </summary>
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddCom2ModbusSlaveCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleModbusRTUCom2Slave(Context.LastSelectedLocation);
        }
    }
}
