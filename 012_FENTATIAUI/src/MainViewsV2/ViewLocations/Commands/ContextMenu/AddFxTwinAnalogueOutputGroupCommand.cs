/*
 * Context-menu command that starts WizardHelper.AddTwinAnalogueOutputGroup001 on the last selected
 * location from the view model's context, enabled through the inherited ExecuteCommand flag.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxTwinAnalogueOutputGroupCommand : LocationViewExecuteCommand {
		public AddFxTwinAnalogueOutputGroupCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// Ignored when no location is selected.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddTwinAnalogueOutputGroup001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
