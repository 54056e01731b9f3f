/*
 * Creates the full option set of one counter alarm function and registers it with the option
 * manager. SetupOptions lists thirty options: the status and action objects, display and unit
 * settings, count and time limits, thresholds, an inactivity setting, start and stop flags, a
 * timed-algorithm block, RTC activities and four local groups, all owned by fxId. Entries take
 * their ids from uidHlp while the list is evaluated, so position in the list decides the id. The
 * string constants name each option and appear in the same order as the list.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class CounterAlarmOptionHelper
    {
        /// <summary>
        /// These are the keys the options are stored under. CountWarning, CountAlarm, TimeWarning
        /// and TimeAlarm reuse the same strings as CounterAlarmAction's asset names, but those name
        /// assets inside the action option while these name whole options, so the two sets do not
        /// collide.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string CountLabel = "CountLabel";
        public const string CountResolution = "CountResolution";
        public const string TimeUnit = "TimeUnit";
        public const string TimeResolution = "TimeResolution";
        public const string ControlMode = "ControlMode";
        public const string TitleAlarm = "TitleAlarm";
        public const string CountMax = "CountMax";
        public const string CountMin = "CountMin";
        public const string TimeMax = "TimeMax";
        public const string TimeMin = "TimeMin";
        public const string CountAlarm = "CountAlarm";
        public const string TimeAlarm = "TimeAlarm";
        public const string CountWarning = "CountWarning";
        public const string TimeWarning = "TimeWarning";
        public const string InactivityUnit = "InactivityUnit";
        public const string InactivityThres = "InactivityThres";
        public const string StopWhenAlarm = "StopWhenAlarm";
        public const string StartWhenAck = "StartWhenAck";
        public const string CustomOptions = "CustomOptions";
        public const string TimedAlgorithm = "TimedAlgorithm";
        public const string RtcLocal = "RtcLocal";
        public const string LocalInputs = "LocalInputs";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId becomes the owner id of every option. Nothing here checks the manager first, so
        /// calling this twice for one function adds a duplicate set with new ids. Icon starts as
        /// CounterAlarm0, where the counter uses Counter0. CustomOptions is the one entry built
        /// with a null localization key.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Entries are evaluated top to bottom and each takes its id then, so moving an entry
            // changes the ids of every option after it. The count limits, alarm and warning span
            // ±1e15, while TimeMax, TimeMin, TimeAlarm, TimeWarning and InactivityThres span 0 to
            // 1e15. CountMax and TimeMax take 999999 as the next number, and their Min partners
            // take 0. ControlMode spans 0 to 8, and the unit and resolution ints span 0 to 3.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new CounterAlarmStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new CounterAlarmAction(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "CounterAlarm0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionString(CountLabel, fxId, uidHlp, string.Empty, Localization.Keys.Function.CounterAlarm.Parameters.CountLabel),
                FunctionOptionHelper.GetOptionInt(CountResolution, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Parameters.CountResolution),
                FunctionOptionHelper.GetOptionInt(TimeUnit, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeUnit),
                FunctionOptionHelper.GetOptionInt(TimeResolution, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeResolution),
                FunctionOptionHelper.GetOptionInt(ControlMode, fxId, uidHlp, 0, 8, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Parameters.ControlMode),
                FunctionOptionHelper.GetOptionString(TitleAlarm, fxId, uidHlp, string.Empty, Localization.Keys.Function.CounterAlarm.Parameters.TitleAlarm),
                FunctionOptionHelper.GetOptionDouble(CountMax, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 999999, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountMax),
                FunctionOptionHelper.GetOptionDouble(CountMin, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountMin),
                FunctionOptionHelper.GetOptionDouble(TimeMax, fxId, uidHlp, 0, 1000000000000000.0, 999999, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeMax),
                FunctionOptionHelper.GetOptionDouble(TimeMin, fxId, uidHlp, 0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeMin),
                FunctionOptionHelper.GetOptionDouble(CountAlarm, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountAlarm),
                FunctionOptionHelper.GetOptionDouble(TimeAlarm, fxId, uidHlp, 0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeAlarm),
                FunctionOptionHelper.GetOptionDouble(CountWarning, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.CountWarning),
                FunctionOptionHelper.GetOptionDouble(TimeWarning, fxId, uidHlp, 0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.TimeWarning),
                FunctionOptionHelper.GetOptionInt(InactivityUnit, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.CounterAlarm.Parameters.InactivityUnit),
                FunctionOptionHelper.GetOptionDouble(InactivityThres, fxId, uidHlp, 0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.CounterAlarm.Parameters.InactivityThres),
                FunctionOptionHelper.GetOptionBool(StopWhenAlarm, fxId, uidHlp, false, Localization.Keys.Function.CounterAlarm.Parameters.StopWhenAlarm),
                FunctionOptionHelper.GetOptionBool(StartWhenAck, fxId, uidHlp, false, Localization.Keys.Function.CounterAlarm.Parameters.StartWhenAck),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new TimedAlgorithmParameters(uidHlp.GetNewId(false), fxId, TimedAlgorithm, Localization.Keys.Function.CounterAlarm.Parameters.TimedAlgorithm),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalInputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Every option is created before any reaches the manager, so all ids are drawn as
                // one unbroken sequence before any registration.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
