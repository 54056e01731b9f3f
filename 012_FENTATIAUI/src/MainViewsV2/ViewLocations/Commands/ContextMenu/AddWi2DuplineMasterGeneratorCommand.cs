/*
 * Context-menu command that passes the ContextHelper singleton's last selected location to
 * WizardHelper.AddModuleSubMasterGeneratorWirelessV2; its enabled state comes from ExecuteCommand.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddWi2DuplineMasterGeneratorCommand : LocationViewExecuteCommand {
		public AddWi2DuplineMasterGeneratorCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {
		}
		public override void Execute(object parameter) {
			WizardHelper.AddModuleSubMasterGeneratorWirelessV2(Context.LastSelectedLocation);
		}
	}
}
