/*
 * Adds a light function by opening the AddFunctionLight002 wizard for the last selected location.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxLightCommand : LocationViewExecuteCommand
    {
        public AddFxLightCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Skips the wizard entirely when no location is selected, because the function needs a
            // parent location.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionLight002(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
