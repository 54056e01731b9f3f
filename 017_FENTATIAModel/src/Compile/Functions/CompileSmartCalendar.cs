/*
 * Checks every project function whose part number is FxSmartCalendar. Compile lists the matches
 * and passes each to CompileFx, which casts it to FnSmartCalendar and returns silently when the
 * cast fails. It then checks the calendar activities and compiles the command and feedback links
 * through CompileHelper.CompileLinks. Only an empty activity list raises a warning; a false result
 * from either link compile is logged as info.
 */
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Compile.Functions
{
    /// <summary>
    /// Compile des Funktionen.
    /// </summary>
    public static class CompileSmartCalendar
    {

        #region Compile

        /// <summary>
        /// Launch the compilation.
        /// </summary>
        public static void Compile()
        {
            foreach (var fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxSmartCalendar").ToList())
            {
                CompileFx(fun);
            }
        }

        private static void CompileFx(IFunction iFun)
        {
            var fun = FunHelper.GetAsPredefinedFunction(iFun) as FnSmartCalendar;

            if (fun == null)
                return;

            // An empty RtcSmart activity list is warned about but doesn't stop the link checks
            // below.
            if (!fun.RtcSmart.Acts.RtcList.Any())
                LogHelper.LogWarning(FunctionsWarnings.NoCalendarActivity, fun.RawFunction);

            if (!CompileHelper.CompileLinks(fun, fun.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
                LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fun.RawFunction);

            if (!CompileHelper.CompileLinks(fun, fun.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fun.RawFunction);
        }

        #endregion

        #region Accessing

        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        #endregion
    }
}
