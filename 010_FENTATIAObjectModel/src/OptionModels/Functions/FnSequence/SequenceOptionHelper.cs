/*
 * Creates and registers every option of a sequence function, and holds the system names that
 * identify those options. SetupOptions builds fifteen options in one list: a status, generic
 * integer, string and boolean options, the step list, the recycle and disable timers, RTC
 * activities and two local groups. Each option is owned by the function id and gets a new id from
 * the id helper. It then adds each option to the option manager and sets the option's
 * back-reference to that manager. The initializer runs top to bottom, so an entry's position
 * decides its id.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSequence
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class SequenceOptionHelper
    {
        /// <summary>
        /// Each constant is the system name of one option. The model finds options by these
        /// strings, so each must stay unique within the function.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string Steps = "Steps";
        public const string NewStartWorkMode = "NewStartWorkMode";
        public const string AutoRecycle = "AutoRecycle";
        public const string TimerRecycle = "TimerRecycle";
        public const string TimerDisable = "TimerDisable";
        /// <summary>
        /// RtcLocal is the system name given to the RtcActivities option, whose label uses the
        /// RtcActivities key and not this name.
        /// </summary>
        public const string RtcLocal = "RtcLocal";
        public const string DefaultStepDelay = "DefaultStepDelay";
        /// <summary>
        /// CustomOptions is the only option here created with a null localization key.
        /// </summary>
        public const string CustomOptions = "CustomOptions";
        public const string LocalCommands = "LocalCommands";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// fxId owns every option. The ids are drawn from uidHlp as the list initializer runs, both
        /// by GetNewId(false) calls and by the helpers that receive uidHlp. Reordering the entries
        /// changes which id each option gets.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // NewStartWorkMode passes 1, 3, 1. TimerRecycle, TimerDisable and DefaultStepDelay all
            // pass 86399 with unit EngTimeSec, and differ only in their last numeric argument (0,
            // 300 and 1).
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new SequenceStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Sequence0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                new SequenceSteps(uidHlp.GetNewId(false), fxId, Steps, Localization.Keys.Function.Sequence.Parameters.Steps),
                FunctionOptionHelper.GetOptionInt(NewStartWorkMode, fxId, uidHlp, 1, 3, 1, FormatEnum.Int, "", Localization.Keys.Function.Sequence.Parameters.NewStartWorkMode),
                FunctionOptionHelper.GetOptionBool(AutoRecycle, fxId, uidHlp, false, Localization.Keys.Function.Sequence.Parameters.AutoRecycle),
                FunctionOptionHelper.GetOptionInt(TimerRecycle, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Parameters.TimerRecycle),
                FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Parameters.TimerDisable),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                FunctionOptionHelper.GetOptionInt(DefaultStepDelay, fxId, uidHlp, 0, 86399, 1, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Sequence.Parameters.DefaultStepDelay),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // An option must be added before its back-reference is set. After the loop, every
                // option is both registered in optionManager and pointing to it.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
