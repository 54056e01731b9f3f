/*
 * Defines the system names of all comparator options and registers one full option set for a
 * function. SetupOptions lists the options in a fixed order; the directly created ones draw their
 * ids from uidHlp.GetNewId(false) as the list is built. Each option is then handed to the option
 * manager. Status and Action are the comparator's own classes, RtcLocal and the five local groups
 * are shared kinds, and the rest come from FunctionOptionHelper's typed factories.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnComparator
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class ComparatorOptionHelper
    {
        /// <summary>
        /// Each constant is the system name its option is created with; renaming one changes what
        /// any lookup by that name finds.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string LabelUnit = "LabelUnit";
        public const string Resolution = "Resolution";
        public const string RefMax = "RefMax";
        public const string InDef = "InDef";
        public const string RefMin = "RefMin";
        public const string ConfigFlags = "ConfigFlags";
        public const string SignalModeInput = "SignalModeInput";
        public const string SignalModeReferenceHigh = "SignalModeReferenceHigh";
        public const string SignalModeReferenceLow = "SignalModeReferenceLow";
        public const string OutputValueLow = "OutputValueLow";
        public const string OutputValueHigh = "OutputValueHigh";
        public const string RtcLocal = "RtcLocal";
        public const string CustomOptions = "CustomOptions";
        public const string LocalInputs = "LocalInputs";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";
        /// <summary>
        /// LocalComparator is the extra local group the comparator has beyond the four in
        /// CarHeatingOptionHelper.LocalGroups, and it is created last.
        /// </summary>
        public const string LocalComparator = "LocalComparator";

        /// <summary>
        /// fxId is the owning function's id and is passed into every option as its owner.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Element initializers run top to bottom, so GetNewId(false) is called in list order,
            // Status first and LocalComparator last. Printf and CustomOptions have the range 0 to
            // 0 in Hex, and CustomOptions passes null as its localization key. Resolution runs 0
            // to 3, defaulting to 1. RefMax defaults to 100, while InDef and RefMin default to 0,
            // all within plus or minus 1e15. ConfigFlags takes 0 to 3 in Hex, two bits. The three
            // signal modes and two output values are 0 or 1; OutputValueHigh defaults to 1, the
            // others to 0.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new ComparatorStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new ComparatorAction(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Comparator0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionString(LabelUnit, fxId, uidHlp, string.Empty, Localization.Keys.Function.Comparator.Parameters.LabelUnit),
                FunctionOptionHelper.GetOptionInt(Resolution, fxId, uidHlp, 0, 3, 1, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.Resolution),
                FunctionOptionHelper.GetOptionDouble(RefMax, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 100, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefMax),
                FunctionOptionHelper.GetOptionDouble(InDef, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.InDef),
                FunctionOptionHelper.GetOptionDouble(RefMin, fxId, uidHlp, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Comparator.Parameters.RefMin),
                FunctionOptionHelper.GetOptionInt(ConfigFlags, fxId, uidHlp, 0, 3, 0, FormatEnum.Hex, "", Localization.Keys.Function.Comparator.Parameters.ConfigFlags),
                FunctionOptionHelper.GetOptionInt(SignalModeInput, fxId, uidHlp, 0, 1, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.SignalModeInput),
                FunctionOptionHelper.GetOptionInt(SignalModeReferenceHigh, fxId, uidHlp, 0, 1, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.SignalModeReferenceHigh),
                FunctionOptionHelper.GetOptionInt(SignalModeReferenceLow, fxId, uidHlp, 0, 1, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.SignalModeReferenceLow),
                FunctionOptionHelper.GetOptionInt(OutputValueLow, fxId, uidHlp, 0, 1, 0, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.OutputValueLow),
                FunctionOptionHelper.GetOptionInt(OutputValueHigh, fxId, uidHlp, 0, 1, 1, FormatEnum.Int, "", Localization.Keys.Function.Comparator.Parameters.OutputValueHigh),
                new RtcActivities(uidHlp.GetNewId(false), fxId, RtcLocal, Localization.Keys.Function.Generic.Parameters.RtcActivities),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", null),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalInputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalCommands),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalOutputs),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalFeedbacks),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalComparator),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Options are added in list order, so the manager receives Status first and
                // LocalComparator last.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
