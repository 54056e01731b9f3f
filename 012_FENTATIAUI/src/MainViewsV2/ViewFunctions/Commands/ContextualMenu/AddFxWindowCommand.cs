/*
 * Context menu command that passes the last selected location to
 * WizardHelper.AddFunctionWindowControl001 and does nothing when no location is selected; the
 * inherited ExecuteFx flag decides whether it is enabled.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using FENTATIA.UI.Wizards;

    public class AddFxWindowCommand : FunctionViewExecuteFxCommand
    {
        public AddFxWindowCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (UcFunctionViewModel.Context.LastSelectedLocation != null)
            {
                WizardHelper.AddFunctionWindowControl001(UcFunctionViewModel.Context.LastSelectedLocation);
            }
        }
    }
}
