/*
 * Opens the MZC function wizard for the location last selected in the location view.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxMzcCommand : LocationViewExecuteCommand
    {
        public AddFxMzcCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Skips the wizard entirely when no location is selected, because the function needs a
            // parent location.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionMzc001(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
