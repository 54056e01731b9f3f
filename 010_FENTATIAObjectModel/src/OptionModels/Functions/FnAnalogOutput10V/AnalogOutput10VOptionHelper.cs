/*
 * Builds the fixed set of options of a 0-10 V analog output function and registers them with its
 * option manager. It follows the same pattern as the alarm helper: options are created in list
 * order under fxId with ids from the shared IIdHelper, then added one by one and linked back to
 * the manager. Unlike the alarm, Action here is an ActionArgument option, and the function gets a
 * Settings option of type AnalogOutput10VSettings. It also has a LocalInputs group where the alarm
 * has LocalAlarms.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class AnalogOutput10VOptionHelper
    {
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        /// <summary>
        /// Settings names the option that holds AnalogOutput10VSettings. The Timer* names are
        /// options of their own, separate from the TimerDisable and TimerRefresh assets inside the
        /// Status option.
        /// </summary>
        public const string Settings = "Settings";
        public const string TimerDisable = "TimerDisable";
        public const string TimerRefresh = "TimerRefresh";
        public const string TimerWaitForWrite = "TimerWaitForWrite";
        public const string CustomOptions = "CustomOptions";
        public const string RtcLocal = "RtcLocal";
        public const string LocalInputs = "LocalInputs";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId is passed to every option as its owner. List entries are evaluated top to bottom,
        /// so the directly constructed options take ids from uidHlp in that order.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // CustomOptions is the only entry given a null localization key. The three timer
            // options pass 300, 300 and 5 as their third number, where the alarm's timers pass 0
            // and 180.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new AnalogOutput10VStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new ActionArgument(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "AnalogOutput0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                new AnalogOutput10VSettings(uidHlp.GetNewId(false), fxId, Settings, Localization.Keys.Function.AnalogOutput10V.Parameters.Settings),
                FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.AnalogOutput10V.Parameters.TimerDisable),
                FunctionOptionHelper.GetOptionInt(TimerRefresh, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.AnalogOutput10V.Parameters.TimerRefresh),
                FunctionOptionHelper.GetOptionInt(TimerWaitForWrite, fxId, uidHlp, 0, 86399, 5, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.AnalogOutput10V.Parameters.TimerWaitForWrite),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalInputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Options reach the manager in list order, Status first and LocalFeedbacks last.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
