/*
 * Checks every FxCalendar function in the project. It first checks that the function has RTC
 * activities and that no two enabled activities share the same schedule, then that command, output
 * and feedback signals are linked. Compile picks the matching functions, and CompileFx runs the
 * checks in that order on each. A calendar with no activities or with duplicated schedules gets a
 * warning; missing links only log info.
 */
using System.Linq;
using FunctionsWarnings = FENTATIA.Localization.Keys.Compile.FunctionsWarnings;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions;

public static class CompileCalendar
{
    public static void Compile()
    {
        foreach(var iFun in Project.GetAllFunctions().Where(o=>o.GetPartNumber() == "FxCalendar").ToList())
        {
            CompileFx(iFun);
        }
    }

    private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    private static void CompileFx(IFunction iFun)
    {
        if (FunHelper.GetAsPredefinedFunction(iFun) is not FnCalendar fx) return;

        #region Check RTC Activities

        // An empty activity list warns and skips the duplicate search entirely.
        if (!fx.RtcLocalLevel.Acts.RtcList.Any())
            LogHelper.LogWarning(FunctionsWarnings.NoCalendarActivity, fx.RawFunction);
        else
        {
            var simultaneusActivityFound = false;
            foreach (var activity in fx.RtcLocalLevel.Acts.RtcList)
            {
                // The property pattern also fails for a null entry, so null and disabled
                // activities are never compared.
                if (activity is { Enable: true })
                {
                    foreach (var comparedActivity in fx.RtcLocalLevel.Acts.RtcList)
                    {
                        // Two enabled activities clash when their Idx differs but Days, WeekDays,
                        // Months and Time all match; the Idx test keeps an activity from matching
                        // itself. Every pair is compared in both orders, so the search grows with
                        // the square of the list length.
                        if (comparedActivity is { Enable: true } && activity.Idx != comparedActivity.Idx && activity.Days == comparedActivity.Days  &&
                            activity.WeekDays == comparedActivity.WeekDays && activity.Months == comparedActivity.Months && activity.Time == comparedActivity.Time)
                        {
                            simultaneusActivityFound = true;
                            // This break leaves only the inner loop; the flag check below ends the
                            // outer one.
                            break;
                        }
                    }
                }

                if(simultaneusActivityFound) break;
            }

            if (simultaneusActivityFound)
                LogHelper.LogWarning(FunctionsWarnings.SimultaneousActivitiesFound, fx.RawFunction);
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
    }
}
