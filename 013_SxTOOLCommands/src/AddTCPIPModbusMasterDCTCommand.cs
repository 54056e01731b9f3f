/*
 * Starts the Modbus TCP/IP master DCT wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard for part number "TCPIPMASTERDCT".
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddTCPIPModbusMasterDCTCommand : MainViewCommand
    {
        public AddTCPIPModbusMasterDCTCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddTCPIPModbusMasterDCTCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddTCPIPModbusMasterDCTCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleModbusTCPIPMasterDCT(Context.LastSelectedLocation);
        }
    }
}
