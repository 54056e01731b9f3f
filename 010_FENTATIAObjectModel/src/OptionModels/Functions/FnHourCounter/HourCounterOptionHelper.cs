/*
 * Creates the options of one hour counter function and registers each with an option manager.
 * Unlike the analog output, there is no composite settings option: time unit, resolution, the
 * three limits and the input mode are each a separate option. The local groups are alarms,
 * commands, outputs and feedbacks, and no real-time activities are created. Ids come from the id
 * helper in list order, and every option is then added to the manager and linked back to it.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class HourCounterOptionHelper
    {
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string TitleAlarm = "TitleAlarm";
        public const string TimeUnit = "TimeUnit";
        public const string Resolution = "Resolution";
        public const string LimitMax = "LimitMax";
        public const string WarningLimit = "WarningLimit";
        public const string AlarmLimit = "AlarmLimit";
        public const string InputMode = "InputMode";
        public const string CustomOptions = "CustomOptions";
        public const string LocalAlarms = "LocalAlarms";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId becomes the owner id of every option. Because list elements are built left to
        /// right, ids follow list order, and inserting an entry shifts the ids of all later
        /// options.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // TimeUnit ranges from 0 to 3 and defaults to HourCounterEnum.TimeUnitEnum.UNIT_HOUR;
            // Resolution ranges from 0 to 3 with default 0, and InputMode from 0 to 2 with default
            // 0. The three limits accept 0 to 999999999999999 with three decimals; LimitMax
            // defaults to 999999, while WarningLimit and AlarmLimit default to 0. Icon defaults to
            // "HourCounter0". As in the analog helper, CustomOptions has range 0 to 0 and a null
            // localization key.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new HourCounterStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new ActionArgument(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "HourCounter0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionString(TitleAlarm, fxId, uidHlp, string.Empty, Localization.Keys.Function.HourCounter.Parameters.TitleAlarm),
                FunctionOptionHelper.GetOptionInt(TimeUnit, fxId, uidHlp, 0, 3, (int)HourCounterEnum.TimeUnitEnum.UNIT_HOUR, FormatEnum.Int, "", Localization.Keys.Function.HourCounter.Parameters.TimeUnit),
                FunctionOptionHelper.GetOptionInt(Resolution, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.HourCounter.Parameters.Resolution),
                FunctionOptionHelper.GetOptionDouble(LimitMax, fxId, uidHlp, 0, 999999999999999, 999999, FormatEnum.Dp3, "", Localization.Keys.Function.HourCounter.Parameters.LimitMax),
                FunctionOptionHelper.GetOptionDouble(WarningLimit, fxId, uidHlp, 0, 999999999999999, 0, FormatEnum.Dp3, "", Localization.Keys.Function.HourCounter.Parameters.WarningLimit),
                FunctionOptionHelper.GetOptionDouble(AlarmLimit, fxId, uidHlp, 0, 999999999999999, 0, FormatEnum.Dp3, "", Localization.Keys.Function.HourCounter.Parameters.AlarmLimit),
                FunctionOptionHelper.GetOptionInt(InputMode, fxId, uidHlp, 0, 2, 0, FormatEnum.Int, "", Localization.Keys.Function.HourCounter.Parameters.InputMode),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalAlarms),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // As in the analog helper, registration begins only after every option has been
                // built and has taken its id.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
