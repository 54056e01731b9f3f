/*
 * Base for the add-function commands that ties enabling to the view model's ExecuteFx flag, so
 * each subclass only supplies Execute and is requeried whenever ExecuteFx changes.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    public abstract class FunctionViewExecuteFxCommand : FunctionViewCommand
    {
        public FunctionViewExecuteFxCommand(UcFunctionViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        protected override bool UcFunctionViewModelProperty
        {
            get
            {
                return UcFunctionViewModel.ExecuteFx;
            }
        }

        protected override string UcFunctionViewModelPropertyName
        {
            get
            {
                return "ExecuteFx";
            }
        }
    }
}
