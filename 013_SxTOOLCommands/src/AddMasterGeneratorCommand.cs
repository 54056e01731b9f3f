/*
 * Starts the master generator wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard when part number "SH2MCG24" is chosen.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorCommand : MainViewCommand
    {
        public AddMasterGeneratorCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddMasterGeneratorCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddMasterGeneratorCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGenerator(Context.LastSelectedLocation);
        }
    }
}
