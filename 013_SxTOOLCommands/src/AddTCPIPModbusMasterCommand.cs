/*
 * Starts the Modbus TCP/IP master wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard for part number "TCPIPMASTER".
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddTCPIPModbusMasterCommand : MainViewCommand
    {
        public AddTCPIPModbusMasterCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddTCPIPModbusMasterCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddTCPIPModbusMasterCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleModbusTCPIPMaster(Context.LastSelectedLocation);
        }
    }
}
