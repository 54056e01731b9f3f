/*
 * Builds and refreshes the function-view row for a switch predefined function. A new row gets only
 * its key and function uid, and it is then filled by looking the function up again in the
 * installation by that uid. A refresh dismisses the row, then adds back the core data, the
 * consumed signals, the request and response states and two time parameters. The parameters are
 * initialized against a function view model only when one is passed, and creation passes none.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

#endregion

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch
{
    public class RowBuilder : PredefinedFunctionRowBuilder
    {
        public override RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase)
        {
            // The row holds only its key and uid, and the refresh below finds the function through
            // that uid.
            var rowFn = new RowFunctionViewModel {DictionaryKey = DictionaryKeyBuilder.GetKey(fxBase.RawFunction), FxId = fxBase.RawFunction.UId};
            // A null view model means the new row's parameters are not initialized here.
            UpdateRowFunctionViewModel(rowFn, null);
            return rowFn;
        }

        public override void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm)
        {
            if (rowFunctionVm == null)
                return;

            var fxBase = (CurrInstallation[rowFunctionVm.FxId] as IFunction).GetAsPredefinedFunction();

            // The check for a switch comes before Dismiss, so a uid that resolves to anything else
            // leaves the row exactly as it was.
            if (!(fxBase is FnSwitch fnSwitch)) return;
            rowFunctionVm.Dismiss();
            UpdateCoreRowFunctionViewModel(rowFunctionVm, fxBase);
            rowFunctionVm.AddConsumedSignals(GetRowFunctionConsumedSignals(fnSwitch));
            // Request states are added with the default flag and response states with false. Both
            // lists come from the raw function's provided signals, keyed by direction.
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fxBase.RawFunction.ProvidedSignals[SignalDirections.Request]));
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fxBase.RawFunction.ProvidedSignals[SignalDirections.Response], false));

            var rowParameters = GetRowParameters(fnSwitch, rowFunctionVm);

            if (functionsVm != null)
                foreach (var parameter in rowParameters)
                    parameter.Init(functionsVm);

            rowFunctionVm.AddParameters(rowParameters);
        }

        /// <summary>
        /// Returns the two timer parameters, TimerOff and DisableTimer. Both use the time editor
        /// with a visible edit button, and each uses the same string for its owner key and its key.
        /// </summary>
        private static HashSet<SubRowFunctionParameterViewModel> GetRowParameters(FnSwitch function, RowFunctionViewModel rowFunctionVm)
        {
            return new HashSet<SubRowFunctionParameterViewModel>
            {
                GetRowParameter("TimerOff", "TimerOff", function.TimerOff, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm),
                GetRowParameter("DisableTimer", "DisableTimer", function.DisableTimeout, EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm)
            };
        }

        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId,
                                                                        string parameterKeyId,
                                                                        FunctionOptionInt parameter,
                                                                        string editorType,
                                                                        Visibility visibility,
                                                                        RowFunctionViewModel rowFunction)
        {
            // The name and the unit text are empty when the localization key or the measure unit
            // is missing. The limits come straight from the parameter content.
            var rowParameter = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),
                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,
                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,
                ParameterName = parameter.LocalizationKey == null ? string.Empty : parameter.LocalizationKey.Localize(),
                ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? string.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize(),
                ParameterMinValue = parameter.Content.Min,
                ParameterMaxValue = parameter.Content.Max
            };

            // The time editor reads the integer current value as seconds, so 90 becomes a TimeSpan
            // of 1 minute 30 seconds. The current and stored values start equal, and
            // CheckUserChange runs after both are set.
            if (editorType == EditorTypeTimeEditor && parameter.Content != null)
            {
                var assetInt = parameter.Content;
                var timeSpan = new TimeSpan(0, 0, 0, assetInt.CurrentValue, 0);
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = timeSpan;
            }
            else
            {
                // Every other editor type gets the content's text form as both its current and its
                // stored value.
                rowParameter.ParameterCurrentValue = rowParameter.ParameterCurrentValueStored = parameter.Content.GetValueAsText();
            }

            rowParameter.CheckUserChange();

            return rowParameter;
        }
    }
}
