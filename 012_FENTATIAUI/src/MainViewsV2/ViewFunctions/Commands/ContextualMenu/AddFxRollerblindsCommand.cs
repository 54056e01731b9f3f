/*
 * Context menu command that passes the last selected location to
 * WizardHelper.AddFunctionRollerblind001 and does nothing when no location is selected; the
 * inherited ExecuteFx flag decides whether it is enabled.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using FENTATIA.UI.Wizards;

    public class AddFxRollerblindsCommand : FunctionViewExecuteFxCommand
    {
        public AddFxRollerblindsCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (UcFunctionViewModel.Context.LastSelectedLocation != null)
            {
                WizardHelper.AddFunctionRollerblind001(UcFunctionViewModel.Context.LastSelectedLocation);
            }
        }
    }
}
