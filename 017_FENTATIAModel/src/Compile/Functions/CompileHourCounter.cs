/*
 * Validates every project function whose part number is FxHourCounter. It checks that the warning
 * and alarm limits do not exceed the maximum and that the warning limit does not exceed the alarm
 * limit. It then filters the alarm, command and feedback link groups through
 * CompileHelper.CompileLinks and warns on an empty alarm-history title. Alarm links are examined
 * only when InputMode is above zero, and only missing alarm links count as an error; missing
 * commands or feedbacks are informational.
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
    public static class CompileHourCounter
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxHourCounter").ToList())
                CompileFx(item);
        }

        private static void CompileFx(IFunction iFun)
        {
            // Functions that do not convert to FnHourCounter are skipped silently. The three limit
            // tests are independent: with WarningLimit 900, AlarmLimit 800 and LimitMax 1000, only
            // WarningLimitOverAlarm is logged.
            if (FunHelper.GetAsPredefinedFunction(iFun) is not FnHourCounter fx)
                return;

            //Controllo su limite massimo ore di funzionamento
            if (fx.WarningLimit.Content.Value > fx.LimitMax.Content.Value)
                LogHelper.LogError(FunctionsWarnings.WarningLimitOverLimit, fx.RawFunction);

            //Controllo su limite di allarme
            if (fx.AlarmLimit.Content.Value > fx.LimitMax.Content.Value)
                LogHelper.LogError(FunctionsWarnings.AlarmLimitOverLimit, fx.RawFunction);

            //Controllo limite di avviso < minuti di allarme
            if (fx.WarningLimit.Content.Value > fx.AlarmLimit.Content.Value)
                LogHelper.LogError(FunctionsWarnings.WarningLimitOverAlarm, fx.RawFunction);

            //Controlla i link degli allarmi
            if (fx.InputMode.Content.Value > 0)
            {
                // False here means a null argument or an empty group; a group whose links were all
                // filtered out still counts as success.
                if (!CompileHelper.CompileLinks(fx, fx.LocalAlarms, LocalGroupHelper.GetFilterAlarmSignals(AlarmType.Intrusion)))
                    LogHelper.LogError(FunctionsWarnings.NoInputSignals, fx.RawFunction);
            }

            //Controlla la stringa da riportare sullo storico allarmi
            if (string.IsNullOrEmpty(fx.TitleAlarm.Content.Value))
                LogHelper.LogWarning(FunctionsWarnings.AlarmOnWebString, fx.RawFunction);

            //Controlla i comandi
            if (!CompileHelper.CompileLinks(fx, fx.LocalCommands, LocalGroupHelper.GetFilterCommandSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fx.RawFunction);

            //Controlla i comandi remoti
            if (!CompileHelper.CompileLinks(fx, fx.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()))
                LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, fx.RawFunction);
        }
    }
}
