/*
 * Checks every FxAstronomicalClock function in the project for linked command, output and feedback
 * signals. Compile picks the matching functions, and CompileFx runs three independent link checks
 * on each. A failed check only logs at info level, so a clock with nothing linked still compiles
 * without errors or warnings.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileAstronomicalClock
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxAstronomicalClock").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        // A function that GetAsPredefinedFunction can't give as FnAstronomicalClock is skipped
        // silently.
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnAstronomicalClock fx) return;

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);
        #endregion

        #region Check Local Outputs

        // Unlike the analog output functions, missing outputs here are only informational.
        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
            LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check Local Feedbacks

        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        #endregion
    }
}
