/*
 * Adds a DALI function by opening the smart light wizard for the last selected location.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxDaliCommand : LocationViewExecuteCommand
    {
        public AddFxDaliCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }
        
        public override void Execute(
            object parameter)
        {
            // Skips the wizard entirely when no location is selected, because the function needs a
            // parent location.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionSmartLight(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
