/*
 * Context-menu command, enabled by the ExecuteCommand flag through LocationViewExecuteCommand,
 * that runs WizardHelper.AddFunctionTemperatureSystemCool001 on the view model context's last
 * selected location.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTemperatureSystemCoolCommand : LocationViewExecuteCommand {

		public AddFxTemperatureSystemCoolCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// With no location selected, the click does nothing.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionTemperatureSystemCool001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
