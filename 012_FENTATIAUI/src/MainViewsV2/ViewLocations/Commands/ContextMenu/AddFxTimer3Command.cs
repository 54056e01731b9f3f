/*
 * Context-menu command that runs WizardHelper.AddFunctionTimer003 for the last selected location,
 * with its enabled state taken from LocationViewExecuteCommand.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTimer3Command : LocationViewExecuteCommand {

		public AddFxTimer3Command(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}
		public override void Execute(object parameter) {
			// Runs only when a location is currently selected in the view model's context.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionTimer003(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
