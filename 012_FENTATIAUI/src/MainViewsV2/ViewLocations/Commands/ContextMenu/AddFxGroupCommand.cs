/*
 * Adds a group function by opening the AddGroupLightCommand001 wizard for the last selected
 * location.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxGroupCommand : LocationViewExecuteCommand
    {
        public AddFxGroupCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Skips the wizard entirely when no location is selected, because the function needs a
            // parent location.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddGroupLightCommand001(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
