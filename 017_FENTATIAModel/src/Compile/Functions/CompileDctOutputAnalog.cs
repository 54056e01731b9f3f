/*
 * Checks every FxDctOutputAnalog function in the project for a valid input range, linked outputs
 * and inputs, command and feedback links, and local RTC activities. Compile picks the matching
 * functions, and CompileFx runs the checks in order on each. Equal input bounds or no output link
 * are errors. A missing input only warns, and it is not checked at all when the IgnoreInput flag
 * is set. Missing commands or feedbacks log info.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileDctOutputAnalog
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxDctOutputAnalog").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnDctOutputAnalog fx) return;

        #region Check Settings

        if (fx.Settings.InputMin.Value == fx.Settings.InputMax.Value)
            LogHelper.LogError(FunctionsWarnings.MinEqualMax, fx.RawFunction);

        #endregion

        #region Check Local Outputs

        // Outputs use the DCT analog output filter, and without one the function is reported as an
        // error.
        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputDct()))
                LogHelper.LogError(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check Local Inputs

        // The raw flag value is cast to the enum so that HasFlag can test a single flag.
        var flags = (DctOutputAnalogEnum.ConfigFlagsEnum)fx.Settings.Flags.Value;
        // With IgnoreInput set, the && short-circuits and CompileLinks is never called for the
        // inputs.
        if (!flags.HasFlag(DctOutputAnalogEnum.ConfigFlagsEnum.IgnoreInput) &&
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
