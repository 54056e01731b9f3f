/*
 * Builds and rebuilds the row view model for a program function in the functions view.
 * GetRowFunctionViewModel sets the row's cache key and function id and then hands the row to
 * UpdateRowFunctionViewModel. That method resolves the function from CurrInstallation by the id
 * and refills the row with core fields, consumed-signal sub-rows and state sub-rows for internal
 * and API signals.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program
{
    #region


    using FENTATIA.Model;
    using FENTATIA.Model.Common;

    using FENTATIA.Common;
    using FENTATIA.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Parameters.v2;
    using FENTATIA.ObjectModel;
    using FENTATIA.ObjectModel.OptionModels;
    using FENTATIA.ObjectModel.OptionModels.Functions;


    using FENTATIA.Localization;
    using FENTATIA.UI.Controls;
    using System.Windows;
    using FENTATIA.UI.Helpers;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
    using FENTATIA.Model.PredefinedFunctions;

    #endregion

    public class RowBuilder : PredefinedFunctionRowBuilder
    {
        #region Public Methods and Operators

        public override RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase)
        {
            RowFunctionViewModel newRow = new RowFunctionViewModel
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(fxBase.RawFunction),
                FxId = fxBase.RawFunction.UId,
            };
            // FxId has to be set before this call, because the update resolves the function from
            // it.
            UpdateRowFunctionViewModel(newRow);
            return newRow;
        }

        public override void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm = null)
        {
            if (rowFunctionVm == null)
            {
                return;
            }

            var rawFunction = CurrInstallation[rowFunctionVm.FxId] as IFunction;
            // A function that is missing or is not an FnProgram leaves the row untouched, because
            // the method returns before Dismiss.
            if (!(PredefinedFunctionHelper.GetAsPredefinedFunction(rawFunction) is FnProgram fn)) return;

            // Dismiss runs before anything is added; then the core fields, consumed signals,
            // internal states and API states are added in that order.
            rowFunctionVm.Dismiss();
            UpdateCoreRowFunctionViewModel(rowFunctionVm, fn);

            rowFunctionVm.AddConsumedSignals(GetRowFunctionConsumedSignals(fn));
            // Only the internal-signal states pass true as the extra argument; the API-signal
            // states use the default.
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fn.RawFunction.ProvidedSignals[SignalDirections.Internal], true));
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fn.RawFunction.ProvidedSignals[SignalDirections.Api]));
        }

        #endregion
    }
}
