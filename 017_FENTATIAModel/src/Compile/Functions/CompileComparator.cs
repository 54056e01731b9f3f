/*
 * Checks every FxComparator function in the project for linked inputs, consistent settings,
 * further links and local RTC activities. Compile picks the matching functions, and CompileFx runs
 * the checks one after another without stopping on a failure. Missing inputs and each inconsistent
 * setting are errors; missing commands, outputs or feedbacks only log info.
 */
using System;
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileComparator
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxComparator").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnComparator fx) return;

        #region Check Local Inputs

        if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterComparatorInputs()))
            LogHelper.LogError(FunctionsWarnings.NoInputSignals, fx.RawFunction);
        #endregion

        #region Check settings

        // The reference bounds are compared with a tolerance rather than ==. For example, RefMin
        // 10 and RefMax 10.000005 differ by 0.000005, which is below 0.00001, so they count as
        // equal.
        if (Math.Abs(fx.RefMin.Content.Value - fx.RefMax.Content.Value) < 0.00001)
            LogHelper.LogError(FunctionsWarnings.MinEqualMax, fx.RawFunction);

        if (fx.OutputValueHigh.Content.CurrentValue == fx.OutputValueLow.Content.CurrentValue)
            LogHelper.LogError(FunctionsWarnings.WrongComparatorOutputs, fx.RawFunction);

        // Only in modes 2, 4, 5 and 6 must RefHigh exceed RefLow. Equal values also fail: RefHigh
        // 20 and RefLow 20 log an error.
        if (fx.Action.Mode.CurrentValue is 2 or 4 or 5 or 6)
        {
            if (fx.Action.RefHigh.CurrentValue <= fx.Action.RefLow.CurrentValue)
                LogHelper.LogError(FunctionsWarnings.ComparatorHighGeaterLow, fx.RawFunction);
        }
        #endregion

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);
        #endregion

        #region Check Local Outputs

        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
            LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check Local Feedbacks

        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        #endregion

        #region Check RTC Activities

        // RTC activities are checked last, after all link checks.
        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
