/*
 * Registers the full set of options for one multistate output function instance with an option
 * manager. SetupOptions builds every option in a fixed list, with fxId as the owner. The directly
 * constructed options take a fresh id from uidHlp.GetNewId(), while the FunctionOptionHelper calls
 * receive the helper itself. Each option is then added to the manager and given a reference back
 * to it. The constants are the system names the options are registered under, so other code can
 * find an option by the same string.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using static FENTATIA.Localization.Keys.Function.DctOutputMultistate;
using static FENTATIA.Localization.Keys.Function.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public static class DctOutputMultistateOptionHelper
    {
        #region Constants

        public const string Status = "Status";
        public const string Printf = "Printf";
        public const string Action = "Action";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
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

        #endregion

        #region Public methods

        /// <summary>
        /// The three timers accept 0 to 86399 seconds (86400 - 1, one second short of a day), with
        /// defaults of 300, 300 and 5 seconds. Printf and CustomOptions have range 0 to 0 and
        /// default 0. The four LocalGroupOptions share one type and differ only in their system
        /// name.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            foreach (var item in new List<FunctionOptionBase>()
                                 {
                                     new DctOutputMultistateStatus(uidHlp.GetNewId(), fxId, Status, FENTATIA.Localization.Keys.Function.Generic.Parameters.Status),
                                     FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.NoFormat, "", FENTATIA.Localization.Keys.Function.Generic.Parameters.LogEnable),
                                     new ActionDctOutputMultistate(uidHlp.GetNewId(), fxId, Action, FENTATIA.Localization.Keys.Function.Generic.Parameters.Action),
                                     FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "ModbusOutputMultistate0", FENTATIA.Localization.Keys.Function.Generic.Parameters.Icon),
                                     FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, FENTATIA.Localization.Keys.Function.Generic.Parameters.UserNote),
                                     new DctOutputMultistateSettings(uidHlp.GetNewId(), fxId, Settings, FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.Labels),
                                     FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86400-1, 300, FormatEnum.Engineering, "EngTimeSec", FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.TimerDisable),
                                     FunctionOptionHelper.GetOptionInt(TimerRefresh, fxId, uidHlp, 0, 86400-1, 300, FormatEnum.Engineering, "EngTimeSec", FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.TimerRefresh),
                                     FunctionOptionHelper.GetOptionInt(TimerWaitForWrite, fxId, uidHlp, 0, 86400-1, 5, FormatEnum.Engineering, "EngTimeSec", FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.TimerWaitForWrite),
                                     // For custom use
                                     FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.NoFormat, "", null),
                                     new RtcActivities(uidHlp.GetNewId(), fxId, RtcLocal, FENTATIA.Localization.Keys.Function.Generic.Parameters.RtcActivities),
                                     // Local inputs
                                     new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalInputs),
                                     // Local commands
                                     new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalCommands),
                                     // Local Outputs
                                     new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalOutputs),
                                     // Local Feedbacks
                                     new LocalGroupOptions(uidHlp.GetNewId(), fxId, LocalFeedbacks),
                                 })
            {
                // Each item is added to the manager before its OptionManager back-reference is
                // set; both steps run for every option, in list order.
                optionManager.Add(item);
                item.OptionManager = optionManager;
            }
        }

        #endregion
    }

}
