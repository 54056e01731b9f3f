/*
 * Context-menu command that passes the view model context's last selected location to
 * WizardHelper.AddFunctionWaterAlarm001, enabled through the inherited ExecuteCommand check.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxWaterAlarmFunctionCommand : LocationViewExecuteCommand {

		public AddFxWaterAlarmFunctionCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// Skips the wizard when no location is selected.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionWaterAlarm001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
