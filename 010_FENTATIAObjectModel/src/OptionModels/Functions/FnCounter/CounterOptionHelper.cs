/*
 * Creates the full option set of one counter function and registers it with the option manager.
 * SetupOptions builds a status object, an action argument, plain int, string, double and bool
 * options from FunctionOptionHelper, RTC activities and three local groups, all owned by fxId.
 * Each option takes its id from uidHlp while the list is evaluated, so list position decides which
 * id each option gets. The string constants are the system names the options are created under.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounter
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class CounterOptionHelper
    {
        /// <summary>
        /// These strings are the keys the options are stored under. Changing a string's value
        /// changes the key an option is filed under, while renaming a constant alone leaves the key
        /// the same.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string LabelUnit = "LabelUnit";
        public const string Resolution = "Resolution";
        public const string LimitMax = "LimitMax";
        public const string LimitMin = "LimitMin";
        public const string Mode = "Mode";
        public const string RollOver = "RollOver";
        public const string RtcLocal = "RtcLocal";
        public const string CustomOptions = "CustomOptions";
        public const string LocalInputs = "LocalInputs";
        public const string LocalCommands = "LocalCommands";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId becomes the owner id of every option created here. Nothing here checks the manager
        /// for existing options, so a second call for the same function adds a second set with
        /// fresh ids.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Entries are evaluated top to bottom and each option takes its id at that moment, so
            // inserting or moving an entry shifts the ids of every option after it. LimitMax and
            // LimitMin share the same ±1e15 span and differ only in the next number, 999999
            // against 0. CustomOptions is the only entry built with a null localization key.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new CounterStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new ActionArgument(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Counter0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionString(LabelUnit, fxId, uidHlp, string.Empty, Localization.Keys.Function.Counter.Parameters.LabelUnit),
                FunctionOptionHelper.GetOptionInt(Resolution, fxId, uidHlp, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Counter.Parameters.Resolution),
                FunctionOptionHelper.GetOptionDouble(LimitMax, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 999999, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Parameters.LimitMax),
                FunctionOptionHelper.GetOptionDouble(LimitMin, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Parameters.LimitMin),
                FunctionOptionHelper.GetOptionInt(Mode, fxId, uidHlp, 0, 2, 0, FormatEnum.Int, "", Localization.Keys.Function.Counter.Parameters.Mode),
                FunctionOptionHelper.GetOptionBool(RollOver, fxId, uidHlp, false, Localization.Keys.Function.Counter.Parameters.RollOver),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalInputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // The whole list is built before this loop runs, so every id has been drawn before
                // the manager receives any option.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
