/*
 * Adds a car park master generator module under the last selected location by passing that
 * location straight to the wizard helper; unlike the sibling commands, Execute checks nothing
 * first.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddCarParkMasterGeneratorCommand : LocationViewExecuteCommand
	{
        public AddCarParkMasterGeneratorCommand(UcLocationViewModel ucLocationViewModel):base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Reads the location through the inherited Context, so a null selection also reaches
            // the wizard helper.
            WizardHelper.AddModuleSubMasterGeneratorCarPark(Context.LastSelectedLocation);
        }
	}
}
