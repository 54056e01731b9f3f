/*
 * Checks every FxCarHeating function in the project for its linked signals and local RTC
 * activities. Compile picks the matching functions, and CompileFx checks temperature inputs,
 * commands, outputs and feedbacks in turn, then hands the RTC list to
 * CompileHelper.CompileRtcLocal. A missing temperature input is the only error here; the other
 * missing links only log info. Every check runs regardless of earlier results.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileCarHeating
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxCarHeating").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnCarHeating fx) return;

        #region Check Local Inputs

        // Inputs are filtered to temperature signals, and without one the function is reported as
        // an error.
        if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterTemperatureSignals()))
            LogHelper.LogError(FunctionsWarnings.NoTemperatureSignals, fx.RawFunction);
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

        // RTC checking is delegated to CompileHelper.CompileRtcLocal, and no result from it is
        // used here.
        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
