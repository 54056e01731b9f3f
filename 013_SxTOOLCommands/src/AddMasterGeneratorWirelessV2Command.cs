/*
 * Starts the wireless V2 master generator wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard when part number "SH2WBU230N" is chosen.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorWirelessV2Command : MainViewCommand
    {
        public AddMasterGeneratorWirelessV2Command(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddMasterGeneratorWirelessV2Command;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddMasterGeneratorWirelessV2Command);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorWirelessV2(Context.LastSelectedLocation);
        }
    }
}
