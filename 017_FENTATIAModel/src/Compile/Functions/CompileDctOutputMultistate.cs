/*
 * Checks every FxDctOutputMultistate function in the project for linked outputs, command and
 * feedback links, a non-empty state list, and local RTC activities. Compile picks the matching
 * functions, and CompileFx runs the checks in order on each. A missing output or an empty label
 * list is an error; missing commands or feedbacks log info.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileDctOutputMultistate
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxDctOutputMultistate").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnDctOutputMultistate fx) return;

        #region Check Local Outputs

        // Outputs use the multistate DCT filter; this function has no local inputs to check.
        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputMultistateDct()))
                LogHelper.LogError(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);
        #endregion

        #region Check Local Feedbacks

        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        #endregion

        #region Check Settings

        // Only an empty list is rejected. Blank labels are not checked here, unlike in the digital
        // variant.
        if (fx.Settings.Labels.Items.Count == 0)
            LogHelper.LogError(FunctionsWarnings.EmptyMultistateList, fx.RawFunction);

        #endregion

        #region Check RTC Activities

        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
