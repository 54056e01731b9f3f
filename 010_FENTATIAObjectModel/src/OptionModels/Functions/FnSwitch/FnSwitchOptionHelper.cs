/*
 * Builds the option set of a switch function: fourteen options, each owned by fxId and given an id
 * from the shared helper, then handed to the option manager. The constants are the system names
 * both given to the options and used to find them again. Ids are drawn in list order, so
 * reordering entries renumbers every later option.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    /// <summary>
    /// Option system names of the newer switch function (the model looks its options up by them)
    /// and the creation of its options, in the order they take their ids. SwitchOptionHelper builds
    /// the older generation's options.
    /// </summary>
    public static class FnSwitchOptionHelper
    {
        /// <summary>
        /// Each constant is the system name passed to one option below; the five generic names
        /// repeat across the function helpers.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string TimerOff = "TimerOff";
        public const string TimerDisable = "TimerDisable";
        public const string TitleOff = "TitleOff";
        public const string TitleOn = "TitleOn";
        public const string RtcLocal = "RtcLocal";
        public const string CustomOptions = "CustomOptions";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId owns all fourteen options; uidHlp supplies their ids in list order, so inserting an
        /// option earlier in the list moves the draw position of every option after it.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Action's upper bound is the numeric value of
            // SwitchEnum.Action.DisableOnToggleTimeout, so the range follows that enum member;
            // TimerOff and TimerDisable reach 86399 s (23 h 59 min 59 s); CustomOptions is a hex
            // value with a null localization key, and the three local groups also get none.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new FnSwitchStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, (int)SwitchEnum.Action.DisableOnToggleTimeout, 0, FormatEnum.Int, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Switch0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionInt(TimerOff, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Switch.Parameters.TimerOff),
                FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Switch.Parameters.DisableTimer),
                FunctionOptionHelper.GetOptionString(TitleOff, fxId, uidHlp, string.Empty, Localization.Keys.Function.Switch.Parameters.TitleOff),
                FunctionOptionHelper.GetOptionString(TitleOn, fxId, uidHlp, string.Empty, Localization.Keys.Function.Switch.Parameters.TitleOn),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Registration happens in list order, beginning with the FnSwitchStatus option.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
