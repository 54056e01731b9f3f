/*
 * Calls ContextHelper.Reset, which takes no argument, so the result does not depend on the
 * selected row. The command is enabled while IsLiveDataEnabledInverted is true and is requeried
 * when that property changes.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    using System.Windows;

    public class RemoveToContextCommand : FunctionViewCommand
    {
        public RemoveToContextCommand(UcFunctionViewModel ucFunctionViewModel)
            : base(ucFunctionViewModel)
        {

        }

        public override void Execute(object parameter)
        {
            Context.Reset();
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
