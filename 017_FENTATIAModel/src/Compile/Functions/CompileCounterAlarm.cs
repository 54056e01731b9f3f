/*
 * Checks every FxCounterAlarm function in the project for linked input, command, feedback and
 * output signals and for local RTC activities. Compile picks the matching functions, and CompileFx
 * runs each check on them in that order. Every missing link only logs info, so no check here
 * raises an error or warning. Unlike CompileCounter, there is no limit-range check.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileCounterAlarm
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxCounterAlarm").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        // Functions that don't convert to FnCounterAlarm are skipped without any log entry.
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnCounterAlarm fx) return;

        #region Check Local Inputs

        if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterCounterInputs()))
            LogHelper.LogInfo(FunctionsWarnings.NoInputSignals, fx.RawFunction);
        #endregion

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);
        #endregion

        #region Check Local Feedbacks

        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        #endregion

        #region Check Local Outputs

        // Outputs come after feedbacks here, and no check reads another's result.
        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
            LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check RTC Activities

        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
