/*
 * Creates the option set of one math function and registers each option with the option manager.
 * Status and action are the dedicated MathStatus and MathAction types, and the four formulas are
 * MathFormula instances named Formula1 to Formula4. The inputs form one local group, and the
 * remaining options are plain values built by FunctionOptionHelper. Ids are requested from uidHlp
 * as the list is built, top to bottom.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMath
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class MathOptionHelper
    {
        /// <summary>
        /// In the intruder zone, Action is a plain int option; here Action names a MathAction.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        /// <summary>
        /// Flags is limited to 0 to 7, three bits, shown in hex with default 0.
        /// </summary>
        public const string Flags = "Flags";
        public const string Formula1 = "Formula1";
        public const string Formula2 = "Formula2";
        public const string Formula3 = "Formula3";
        public const string Formula4 = "Formula4";
        /// <summary>
        /// LocalInputs is the only local group, and it is created without a localization key.
        /// </summary>
        public const string LocalInputs = "LocalInputs";

        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Icon defaults to the string Math0 and UserNote to an empty string. Printf gets
            // minimum, maximum and default all 0.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new MathStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                new MathAction(uidHlp.GetNewId(false), fxId, Action, Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Math0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionInt(Flags, fxId, uidHlp, 0, 7, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags),
                new MathFormula(uidHlp.GetNewId(false), fxId, Formula1, Localization.Keys.Function.Math.Parameters.Formula1),
                new MathFormula(uidHlp.GetNewId(false), fxId, Formula2, Localization.Keys.Function.Math.Parameters.Formula2),
                new MathFormula(uidHlp.GetNewId(false), fxId, Formula3, Localization.Keys.Function.Math.Parameters.Formula3),
                new MathFormula(uidHlp.GetNewId(false), fxId, Formula4, Localization.Keys.Function.Math.Parameters.Formula4),
                new LocalGroupOptions(uidHlp.GetNewId(false), fxId, LocalInputs),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // Each option is already in the manager by the time its OptionManager is set.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
