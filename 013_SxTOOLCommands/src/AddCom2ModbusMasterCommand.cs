/*
 * Starts the wizard that adds a COM2 Modbus RTU master module, giving it the location last
 * selected in the context.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddCom2ModbusMasterCommand : MainViewCommand
    {
        public AddCom2ModbusMasterCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddCom2ModbusMasterCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddCom2ModbusMasterCommand);


        public override void Execute(object parameter)
        {
            // The command parameter is ignored; only the context's last selected location is
            // passed on.
            WizardHelper.AddModuleModbusRTUCom2Master(Context.LastSelectedLocation);
        }
    }
}
