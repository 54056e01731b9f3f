/*
 * Validates each FxIntruderZone function. Besides the alarm-history title and calendar duplicate
 * checks, it runs CompileHelper.CompileLinks over five link groups: alarms filtered to
 * intrusion-type alarm signals, commands, outputs, feedbacks and stress-light links. An absent
 * alarm set is the only error; the other four groups only log information when empty, and an empty
 * title is a warning.
 */
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using AlarmType = FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileIntruderZone
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxIntruderZone").ToList())
                CompileFx(item);
        }

        /// <summary>
        /// Checks run in a fixed order: title, alarms, commands, outputs, feedbacks, stress lights,
        /// then calendar. Each link check rewrites its group in place, so after compiling only
        /// links to existing, mode-enabled, visible signals remain.
        /// </summary>
        private static void CompileFx(IFunction iFun)
        {
            // Non-FnIntruderZone functions are skipped without a message.
            if (  FunHelper.GetAsPredefinedFunction(iFun) is not FnIntruderZone fx)
                return;

            //Controlla la stringa da riportare sullo storico allarmi
            if (string.IsNullOrEmpty(fx.TitleAlarm.Content.Value))
               LogHelper.LogWarning(FunctionsWarnings.AlarmOnWebString, fx.RawFunction);

            //Controlla i link degli allarmi
            if (!CompileHelper.CompileLinks(fx, fx.LocalAlarms, LocalGroupHelper.GetFilterAlarmSignals(AlarmType.Intrusion)))
               LogHelper.LogError(FunctionsWarnings.NoInputAlarm, fx.RawFunction);

            //Controlla i comandi
            if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals()))
               LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);

            //Controlla le uscite
            if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
               LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);

            //Controlla i comandi remoti
            if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
               LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);

            //Controlla il link luci
            if (!CompileHelper.CompileLinks(fx, fx.LocalStressLight, LocalGroupHelper.GetFilterStressLightSignals()))
               LogHelper.LogInfo(FunctionsWarnings.MissingLinkLightFunctions, fx.RawFunction);

            //Controllo delle opzioni di calendario
            CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);
        }
    }
}
