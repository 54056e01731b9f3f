/*
 * Builds the fixed set of options an alarm function owns and registers them with its option
 * manager. SetupOptions creates each option with fxId as its owner, drawing ids from the shared
 * IIdHelper. The system-name constants are the names the options are created under. Entries are
 * built top to bottom, then added in that same order, and each one is linked back to the manager.
 * The manager and id helper must therefore both be ready before the call.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class AlarmOptionHelper
    {
        /// <summary>
        /// These strings become the options' system names. TimerReset and TimerSiren repeat asset
        /// names used inside AlarmStatus, but there they name assets within the Status option, not
        /// options of their own.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string Isa = "Isa";
        public const string TitleAlarm = "TitleAlarm";
        public const string TimerReset = "TimerReset";
        public const string TimerSiren = "TimerSiren";
        public const string SignalType = "SignalType";
        public const string AutoReset = "AutoReset";
        public const string AutoSiren = "AutoSiren";
        public const string OptionSignalDiag = "OptionSignalDiag";
        public const string RtcLocal = "RtcLocal";
        public const string LocalAlarms = "LocalAlarms";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId is handed to every option as its owner. For example, AlarmStatus passes it on to
        /// the base as ownerId.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // The collection initializer evaluates its entries in written order. So the options
            // constructed directly here draw ids from uidHlp in that order, and moving an entry
            // changes the id it receives.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new AlarmStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Alarm0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionInt(Isa, fxId, uidHlp, 0, 5, 0, FormatEnum.Int, "", Localization.Keys.Function.Alarm.Parameters.Isa),
                FunctionOptionHelper.GetOptionString(TitleAlarm, fxId, uidHlp, string.Empty, Localization.Keys.Function.Alarm.Parameters.TitleAlarm),
                FunctionOptionHelper.GetOptionInt(TimerReset, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Alarm.Parameters.TimerReset),
                FunctionOptionHelper.GetOptionInt(TimerSiren, fxId, uidHlp, 0, 86399, 180, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Alarm.Parameters.TimerSiren),
                FunctionOptionHelper.GetOptionInt(SignalType, fxId, uidHlp, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Alarm.Parameters.SignalType),
                FunctionOptionHelper.GetOptionBool(AutoReset, fxId, uidHlp, false, Localization.Keys.Function.Alarm.Parameters.AutoReset),
                FunctionOptionHelper.GetOptionBool(AutoSiren, fxId, uidHlp, false, Localization.Keys.Function.Alarm.Parameters.AutoSiren),
                new AlarmDiagOptions(uidHlp.GetNewId(false), fxId, OptionSignalDiag, Localization.Keys.Function.Alarm.Parameters.OptionSignalDiag),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalAlarms),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Options reach the manager in list order, Status first and LocalFeedbacks last.
                // All of them share this one manager instance through their OptionManager
                // property.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
