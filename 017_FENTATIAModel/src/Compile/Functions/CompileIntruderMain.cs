/*
 * Validates each FxIntruderMain function. Its intruder-zone, command, output and feedback link
 * groups are filtered through CompileHelper.CompileLinks, the alarm-history title is checked, and
 * its calendar activities are scanned for duplicate timing. Only an absent intruder-zone set is
 * logged as an error; absent commands, outputs or feedbacks are informational, and an empty title
 * is a warning.
 */
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileIntruderMain
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxIntruderMain").ToList())
                CompileFx(item);
        }

        private static void CompileFx(IFunction iFun)
        {
            // Anything that does not convert to FnIntruderMain is left unchecked and unlogged.
            // Each link check below also rewrites its group, dropping links whose signal is
            // missing, has a disabled work mode or is not visible, so compiling changes the stored
            // function.
            if (FunHelper.GetAsPredefinedFunction(iFun) is not FnIntruderMain fx)
                return;

            //Controlla i collegamenti degli stati degli allarmi
            if(!CompileHelper.CompileLinks(fx, fx.LocalIntruderZones, LocalGroupHelper.GetFilterIntruderZoneSignals()))
                LogHelper.LogError(FunctionsWarnings.NoIntruderZone, fx.RawFunction);

            //Controlla la stringa da riportare sullo storico allarmi
            if (string.IsNullOrEmpty(fx.TitleAlarm.Content.Value))
                LogHelper.LogWarning(FunctionsWarnings.AlarmOnWebString, fx.RawFunction);

            //Controlla i comandi
            if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);

            //Controlla le uscite
            if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
                LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);

            //Controlla i comandi remoti
            if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);

            //Controllo delle opzioni di calendario
            CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);
        }
    }
}
