/*
 * Checks every FxCounter function in the project for a usable limit range, for linked input,
 * command and feedback signals, and for local RTC activities. Compile picks the matching
 * functions, and CompileFx runs the checks in sequence on each. Only equal limits are an error;
 * every missing link is logged as info.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileCounter
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxCounter").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnCounter fx) return;

        #region Check Settings

        // LimitMin equal to LimitMax, e.g. 0 and 0, leaves an empty range and is logged as an
        // error.
        if (fx.LimitMin.Content.Value == fx.LimitMax.Content.Value)
            LogHelper.LogError(FunctionsWarnings.MinEqualMax, fx.RawFunction);

        #endregion

        #region Check Local Inputs

        // Inputs use the counter-input filter, which CompileCounterAlarm shares.
        if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterCounterInputs()))
            LogHelper.LogInfo(FunctionsWarnings.NoInputSignals, fx.RawFunction);
        #endregion

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);
        #endregion

        #region Check Local Feedbacks

        // No output links are checked for a counter, unlike the alarm variant.
        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        #endregion

        #region Check RTC Activities

        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
