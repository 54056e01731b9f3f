/*
 * Checks every project function whose part number is FxAnalogOutput10V and logs diagnostics for
 * it. Compile selects the matching functions from the project singleton and passes each to
 * CompileFx, which converts it to its typed form and runs independent checks in turn: the input
 * range, output links, input links, command and feedback links, then local RTC activities. Each
 * check logs at its own level: equal input bounds or missing outputs are errors, missing inputs a
 * warning, and missing commands or feedbacks only info. No check stops the later ones.
 */
using System;
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileAnalogOutput10V
{
    public static void Compile()
    {
        // ToList materializes the matching functions before any of them is compiled.
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxAnalogOutput10V").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        // Functions that don't convert to FnAnalogOutput10V are skipped with no log entry.
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnAnalogOutput10V fx) return;

        #region Check Settings

        // Equal bounds, e.g. 0 and 0, give a zero-width input range, so this is logged as an
        // error.
        if (fx.Settings.InputMin.Value == fx.Settings.InputMax.Value)
            LogHelper.LogError(FunctionsWarnings.MinEqualMax, fx.RawFunction);

        #endregion

        #region Check Local Outputs

        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterSmartOutput()))
            LogHelper.LogError(FunctionsWarnings.NoOutputSignals, fx.RawFunction);

        #endregion

        #region Check Local Inputs

        var flags = (AnalogOutput10VEnum.ConfigFlagsEnum)fx.Settings.Flags.Value;
        // When the output is written by commands only the input links are not checked at all;
        // otherwise a missing input only warns.
        if (!flags.HasFlag(AnalogOutput10VEnum.ConfigFlagsEnum.FlagWriteByCommandsOnly) &&
                 !CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterAnalogInput()))
                    LogHelper.LogWarning(FunctionsWarnings.NoInputSignals, fx.RawFunction);

        #endregion

        #region Check Local Commands

        if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);

        #endregion

        #region Check Local Feedbacks

        if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);

        #endregion

        #region Check RTC Activities

        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
