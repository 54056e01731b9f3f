/*
 * Runs the compile checks for every project function whose part number is FxAlarm. Each function
 * is cast to an FnAlarm and its four local link groups are compiled against signal filters. A
 * missing input link is logged as an error, while missing command, output or feedback links are
 * only logged as info. The alarm's local RTC list is compiled last.
 */
namespace FENTATIA.Model.Compile.Functions;
using System.Linq;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using FENTATIA.Model.Core.Functions;

public static class CompileAlarm
{
    public static void Compile()
    {
        foreach (var fn in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxAlarm").ToList())
            CompileFx(fn);
    }

    /// <summary>
    /// Functions that don't resolve to an FnAlarm are skipped without any log entry.
    /// </summary>
    private static void CompileFx(Core.Functions.IFunction iFun)
    {
        var _alarm = iFun.GetAsPredefinedFunction() as FnAlarm;
        if (_alarm == null)
            return;

        // An empty title only warns, and compiling the links still goes on.
        if (string.IsNullOrEmpty(_alarm.TitleAlarm.Content.Value))
            LogHelper.LogWarning(FENTATIA.Localization.Keys.Compile.FunctionsWarnings.AlarmOnWebString, _alarm.RawFunction);

        // The input filter depends on the alarm's signal type, so SignalType is cast to
        // AlarmEnum.AlarmType to choose which signals may link.
        if (!CompileHelper.CompileLinks(_alarm, _alarm.LocalAlarms, LocalGroupHelper.GetFilterAlarmSignals((AlarmEnum.AlarmType)_alarm.SignalType.Content.Value)))
            LogHelper.LogError(FENTATIA.Localization.Keys.Compile.FunctionsWarnings.NoInputSignals, _alarm.RawFunction);

        if (!CompileHelper.CompileLinks(_alarm, _alarm.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
            LogHelper.LogInfo(FENTATIA.Localization.Keys.Compile.FunctionsWarnings.NoCommandSignals, _alarm.RawFunction);

        if (!CompileHelper.CompileLinks(_alarm, _alarm.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
            LogHelper.LogInfo(FENTATIA.Localization.Keys.Compile.FunctionsWarnings.NoOutputSignals, _alarm.RawFunction);

        if (!CompileHelper.CompileLinks(_alarm, _alarm.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
            LogHelper.LogInfo(FENTATIA.Localization.Keys.Compile.FunctionsWarnings.NoFeedbackSignals, _alarm.RawFunction);

        CompileHelper.CompileRtcLocal(_alarm, _alarm.RtcLocal.Acts.RtcList);
    }

    private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
}
