/*
 * Context-menu command that runs WizardHelper.AddTwinDigitalOutput001 for the view model context's
 * last selected location; its enabled state comes from LocationViewExecuteCommand.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTwinDigitalOutputCommand : LocationViewExecuteCommand {
		public AddFxTwinDigitalOutputCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// A null selection makes the command a no-op.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddTwinDigitalOutput001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
