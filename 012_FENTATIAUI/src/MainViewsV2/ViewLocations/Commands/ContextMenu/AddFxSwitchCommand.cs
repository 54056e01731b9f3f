using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    /// <summary>
    /// A context-menu entry for the switch wizard. If no location was last selected, Execute does
    /// nothing.
    /// </summary>
    public class AddFxSwitchCommand : LocationViewExecuteCommand
    {
        public AddFxSwitchCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionSwitch(UcLocationViewModel.Context.LastSelectedLocation);
        }
    }
}
