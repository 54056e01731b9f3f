/*
 * Starts the wizard that adds a COM1 Modbus RTU master module, giving it the location last
 * selected in the context.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddCom1ModbusMasterCommand : MainViewCommand
    {
        public AddCom1ModbusMasterCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddCom1ModbusMasterCommand;
        /// <summary>
        /// nameof keeps this string in step with the flag above if that view-model property is ever
        /// renamed.
        /// </summary>
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddCom1ModbusMasterCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleModbusRTUCom1Master(Context.LastSelectedLocation);
        }
    }
}
