/*
 * Builds the text shown as a function's live state. The label generator turns the raw value into
 * text, and for three predefined function kinds a localized unit symbol is added after a space.
 */
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy
{
    public static class ManageMainFunctionState
    {
        /// <summary>
        /// A part number that matches none of the three branches gets the bare live label back. So
        /// does a function whose predefined wrapper is not of the expected type.
        /// </summary>
        internal static string GetFunctionState(FunctionSignalStateLabelGenerator stateLabel,
                                                double liveObjectState,
                                                IFunction fxToUpdate)
        {
            string newState = string.Empty;

            newState = stateLabel.GetLiveLabel(liveObjectState);

            // Part numbers are compared exactly and case-sensitively, and each branch checks the
            // wrapper's type before reading its unit.
            if (fxToUpdate.PartNumber == "FN__MathAnalogue001")
            {
                if (PredefinedFunctionHelper.GetAsPredefinedFunction(fxToUpdate) is FnMathAnalogue001 FnPredef)
                {
                    newState = newState + " " + FnPredef.SignalStatus.MeasureUnit.LocalizeSymbol();
                }
            }
            else if (fxToUpdate.PartNumber == "FN__Counter001")
            {
                if (PredefinedFunctionHelper.GetAsPredefinedFunction(fxToUpdate) is FnCounter001 FnPredef)
                {
                    // A counter that feeds at least one signal takes the unit of output 0; with
                    // none it falls back to the counter's configured unit type.
                    if (FnPredef.Outputs.ConsumedSignalsCount() > 0)
                    {
                        newState = newState + " " + FnPredef.Outputs.GetLocalizedMeasureUnit(0);
                    }
                    else
                    {
                        newState = newState + " " + FnPredef.OptionsCounter.MeasureUnitType.LocalizeSymbol();
                    }
                }
            }
            else if (fxToUpdate.PartNumber == "FN__HourCounting001")
            {
                if (PredefinedFunctionHelper.GetAsPredefinedFunction(fxToUpdate) is FnHourCounting001 FnPredef)
                    newState = newState + " " + FnPredef.Property.WorkHourLimit.MeasureUnit.LocalizeSymbol();
            }

            return newState;
        }
    }
}
