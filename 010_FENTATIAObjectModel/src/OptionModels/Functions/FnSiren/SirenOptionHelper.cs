/*
 * Creates the siren function's options and hands them to the option manager. SetupOptions builds
 * fourteen options in a fixed order, and each one draws its id from uidHlp as it is built. All of
 * them carry fxId as their owner. Each option is added to the manager and then linked back to it.
 * The constants are the system names that other code uses to find each option again.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSiren
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class SirenOptionHelper
    {
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string TimerReset = "TimerReset";
        public const string TimerSiren1 = "TimerSiren1";
        public const string TimerSiren2 = "TimerSiren2";
        public const string TimerSiren3 = "TimerSiren3";
        public const string ForceOff = "ForceOff";
        public const string OptionSignalDiag = "OptionSignalDiag";
        public const string LocalGroups = "LocalGroups";
        public const string LocalCommands = "LocalCommands";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// The list initializer evaluates its entries top to bottom, so ids are drawn in list
        /// order: Status gets the first new id and LocalFeedbacks the last. Inserting or moving an
        /// entry therefore shifts the ids of every entry after it.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // The three reset and siren timers accept 0 to 86399 seconds, which is 23:59:59. The
            // siren timers default to 180 s (3 minutes) and the reset timer defaults to 0. Action
            // and Printf have a range and default of 0, shown in hex. The last three entries are
            // separate LocalGroupOptions instances that differ only in system name.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new SirenStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Siren0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionInt(TimerReset, fxId, uidHlp, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Parameters.TimerReset),
                FunctionOptionHelper.GetOptionInt(TimerSiren1, fxId, uidHlp, 0, 86399, 180, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Parameters.TimerSiren1),
                FunctionOptionHelper.GetOptionInt(TimerSiren2, fxId, uidHlp, 0, 86399, 180, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Parameters.TimerSiren2),
                FunctionOptionHelper.GetOptionInt(TimerSiren3, fxId, uidHlp, 0, 86399, 180, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.Siren.Parameters.TimerSiren3),
                FunctionOptionHelper.GetOptionBool(ForceOff, fxId, uidHlp, false, Localization.Keys.Function.Siren.Parameters.ForceOff),
                new SirenDiagOptions(uidHlp.GetNewId(false), fxId, OptionSignalDiag, Localization.Keys.Function.Siren.Parameters.OptionSignalDiag),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalGroups),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // The manager receives the options in the same order as their ids.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
