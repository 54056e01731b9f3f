/*
 * Starts the wireless master generator wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard when part number "SH2WBU230" is chosen.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorWirelessCommand : MainViewCommand
    {
        public AddMasterGeneratorWirelessCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddMasterGeneratorWirelessCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddMasterGeneratorWirelessCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorWireless(Context.LastSelectedLocation);
        }
    }
}
