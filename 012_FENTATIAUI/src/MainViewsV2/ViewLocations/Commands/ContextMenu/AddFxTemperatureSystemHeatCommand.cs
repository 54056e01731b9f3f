/*
 * Context-menu command that passes the view model context's last selected location to
 * WizardHelper.AddFunctionTemperatureSystemHeat002, enabled through the inherited ExecuteCommand
 * check.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTemperatureSystemHeatCommand : LocationViewExecuteCommand {

		public AddFxTemperatureSystemHeatCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// A null location skips the wizard silently.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionTemperatureSystemHeat002(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
