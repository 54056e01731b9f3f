/*
 * Adds a Dupline dimmer function by opening the AddFunctionLight014 wizard for the last selected
 * location.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxDuplineDimmerCommand : LocationViewExecuteCommand
    {
        public AddFxDuplineDimmerCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Skips the wizard entirely when no location is selected, because the function needs a
            // parent location.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionLight014(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
