/*
 * Checks every project function whose part number is FxSiren. Compile gathers the matches into a
 * list, then CompileFx casts each one through FunHelper to FnSiren and compiles its local groups,
 * commands and feedbacks with CompileHelper.CompileLinks, each against its own signal filter. A
 * false result for the groups is logged as an error, while missing command or feedback signals are
 * only logged as info.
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
    public static class CompileSiren
    {
        #region Compile

        /// <summary>
        /// Launch the compilation.
        /// </summary>
        public static void Compile()
        {
            foreach (var fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxSiren").ToList())
            {
                CompileFx(fun);
            }
        }

        private static void CompileFx(IFunction iFun)
        {
            // The as cast yields null when the predefined function isn't an FnSiren, and such a
            // function is skipped without any log entry.
            var fun = FunHelper.GetAsPredefinedFunction(iFun) as FnSiren;

            if (fun == null)
                return;

            if (!CompileHelper.CompileLinks(fun, fun.LocalGroups, LocalGroupHelper.GetFilterSirenGroups()))
                LogHelper.LogError(FunctionsWarnings.NoInputSignals, fun.RawFunction);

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
