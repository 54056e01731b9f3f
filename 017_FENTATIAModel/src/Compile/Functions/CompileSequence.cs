/*
 * Validates each FxSequence function. It warns when the step string is empty, filters its command
 * and feedback link groups through CompileHelper.CompileLinks, logging information when either is
 * absent, and checks its calendar activities for entries with duplicate timing.
 */
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileSequence
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxSequence").ToList())
                CompileFx(item);
        }

        private static void CompileFx(IFunction iFun)
        {
            // Functions that are not an FnSequence are skipped without a message. Each
            // CompileLinks call below rewrites its group, keeping only links to existing,
            // mode-enabled, visible signals.
            if (FunHelper.GetAsPredefinedFunction(iFun) is not FnSequence fx)
                return;

            //Controlla gli steps
            if (string.IsNullOrEmpty(fx.Steps.Steps.Value))
                LogHelper.LogWarning(FunctionsWarnings.NoStepAction, fx.RawFunction);

            //Controlla i comandi
            if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);

            //Controlla i comandi remoti
            if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);

            //Controllo delle opzioni di calendario
            CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);
        }
    }
}
