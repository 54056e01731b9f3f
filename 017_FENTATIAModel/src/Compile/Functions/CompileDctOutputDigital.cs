/*
 * Checks every FxDctOutputDigital function in the project for linked outputs and inputs, command
 * and feedback links, its two state labels, and local RTC activities. Compile picks the matching
 * functions, and CompileFx runs the checks in order on each. A missing output is an error; a
 * missing input or a blank label warns; missing commands or feedbacks log info.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileDctOutputDigital
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxDctOutputDigital").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnDctOutputDigital fx) return;

        #region Check Local Outputs

        if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterDctDigitalOutputs()))
                LogHelper.LogError(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        #endregion

        #region Check Local Inputs

        var flags = (DctOutputDigitalEnum.ConfigFlagsEnum)fx.Settings.Flags.Value;
        // When F01_WriteByCommandOnly is set, the && short-circuits, so input links are neither
        // compiled nor warned about. Otherwise inputs may be digital or analog.
        if (!flags.HasFlag(DctOutputDigitalEnum.ConfigFlagsEnum.F01_WriteByCommandOnly) &&
                 !CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterDigitalAndAnalogInputs()))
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

        #region Check Settings

        // As the two warnings show, Labels.Items[0] is the off label and Items[1] the on label.
        // Trim makes a label of only spaces count as blank.
        if (fx.Settings.Labels.Items[0].Trim() == "")
            LogHelper.LogWarning(FunctionsWarnings.NoLabelOff, fx.RawFunction);

        if (fx.Settings.Labels.Items[1].Trim() == "")
            LogHelper.LogWarning(FunctionsWarnings.NoLabelOn, fx.RawFunction);

        #endregion

        #region Check RTC Activities

        // RTC activities are checked after the labels.
        CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

        #endregion
    }
}
