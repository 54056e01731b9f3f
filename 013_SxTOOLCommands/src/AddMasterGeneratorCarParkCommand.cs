/*
 * Starts the car-park master generator wizard for the location last selected in the context.
 * AddModuleCommand reaches this same wizard for part number "SBP2MCG324".
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddMasterGeneratorCarParkCommand : MainViewCommand
    {
        public AddMasterGeneratorCarParkCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddMasterGeneratorCarParkCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddMasterGeneratorCarParkCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddModuleSubMasterGeneratorCarPark(Context.LastSelectedLocation);
        }
    }
}
