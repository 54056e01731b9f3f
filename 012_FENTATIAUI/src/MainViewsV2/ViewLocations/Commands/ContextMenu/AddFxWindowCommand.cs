/*
 * Context-menu command that opens WizardHelper.AddFunctionWindowControl001 on the last selected
 * location, enabled by the view model's ExecuteCommand flag.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddFxWindowCommand : LocationViewExecuteCommand {

		public AddFxWindowCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}

		public override void Execute(object parameter) {
			// With no selected location, nothing happens.
			if (UcLocationViewModel.Context.LastSelectedLocation != null) {
				WizardHelper.AddFunctionWindowControl001(UcLocationViewModel.Context.LastSelectedLocation);
			}
		}
	}
}
