/*
 * Creates a context from the selected function. Execute does nothing when no row is selected or
 * the selected FxId does not resolve to an installed IFunction. Otherwise it passes the FxId and
 * false to ContextHelper.CreateContextBy. The command is enabled while IsLiveDataEnabledInverted
 * is true and is requeried when that property changes.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using FENTATIA.Model.Interfaces;

    public class CreateContextCommand : FunctionViewCommand
    {
        public CreateContextCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            if (UcFunctionViewModel.SelectedItem == null)
            {
                return;
            }

            if (!(CurrInstallation.GetInstalled(UcFunctionViewModel.SelectedItem.FxId) is IFunction))
            {
                return;
            }

            Context.CreateContextBy(UcFunctionViewModel.SelectedItem.FxId, false);
        }

        protected override bool UcFunctionViewModelProperty
        {
            get
            {
                return UcFunctionViewModel.IsLiveDataEnabledInverted;
            }
        }

        protected override string UcFunctionViewModelPropertyName
        {
            get
            {
                return "IsLiveDataEnabledInverted";
            }
        }
    }
}
