/*
 * Context-menu command that passes the ContextHelper singleton's last selected location, unchecked
 * for null, to WizardHelper.AddModuleSubMasterGeneratorWireless.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddWi1DuplineMasterGeneratorCommand : LocationViewExecuteCommand {
		public AddWi1DuplineMasterGeneratorCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}
		public override void Execute(object parameter) {
			WizardHelper.AddModuleSubMasterGeneratorWireless(Context.LastSelectedLocation);
		}
	}
}
