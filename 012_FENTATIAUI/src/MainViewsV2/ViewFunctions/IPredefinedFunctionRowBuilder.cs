/*
 * Contract for building a row view model from an FnBase, then updating that row against a
 * UcFunctionViewModel.
 */
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public interface IPredefinedFunctionRowBuilder
    {
        RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase);
        void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm);
    }
}
