/*
 * Context-menu command that hands the last selected location to WizardHelper.AddFunctionTimer001;
 * its enabled state follows the view model's ExecuteCommand flag.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTimer1Command : LocationViewExecuteCommand {

		public AddFxTimer1Command(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// Skipped when no location is selected.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionTimer001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
