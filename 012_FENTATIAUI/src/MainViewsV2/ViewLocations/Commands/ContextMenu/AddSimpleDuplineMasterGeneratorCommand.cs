/*
 * Context-menu command that runs WizardHelper.AddModuleSubMasterGeneratorSimpleDupline on the
 * ContextHelper singleton's last selected location, passed without a null check; its enabled state
 * follows the ExecuteCommand flag.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddSimpleDuplineMasterGeneratorCommand : LocationViewExecuteCommand {


		#region Public Constructors
		public AddSimpleDuplineMasterGeneratorCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel) {

		}
		#endregion Public Constructors

		#region Public methods
		public override void Execute(object parameter) {
			WizardHelper.AddModuleSubMasterGeneratorSimpleDupline(Context.LastSelectedLocation);
		}
		#endregion Public methods
	}
}
