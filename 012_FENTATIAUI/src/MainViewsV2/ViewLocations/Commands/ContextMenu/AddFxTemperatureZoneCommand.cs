/*
 * Context-menu command that opens WizardHelper.AddFunctionTemperatureZone001 for the last selected
 * location held in the view model's context, enabled by the ExecuteCommand flag.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTemperatureZoneCommand : LocationViewExecuteCommand {

		public AddFxTemperatureZoneCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// Nothing happens when no location is selected.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionTemperatureZone001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
