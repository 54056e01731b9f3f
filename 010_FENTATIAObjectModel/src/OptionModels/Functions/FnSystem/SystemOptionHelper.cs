/*
 * Builds the option set of the system function: nine options owned by fxId, each given an id from
 * the shared helper and handed to the option manager, with the constants serving as their system
 * names and lookup keys.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSystem
{
    /// <summary>
    /// Option system names of the function (the model looks its options up by them) and the
    /// creation of its options, in the order they take their ids.
    /// </summary>
    public static class SystemOptionHelper
    {
        /// <summary>
        /// Printf is listed before Action here, the reverse of the switch and SMS/mail helpers, and
        /// the list below keeps that order, so their id order is swapped too.
        /// </summary>
        public const string Status = "Status";
        public const string Printf = "Printf";
        public const string Action = "Action";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string TimeoutModbusRtu1 = "TimeoutModbusRtu1";
        public const string TimeoutModbusRtu2 = "TimeoutModbusRtu2";
        public const string TimeoutModbusTcp = "TimeoutModbusTcp";
        public const string InternetConnectionServer = "InternetConnectionServer";

        /// <summary>
        /// Ids are drawn in list order; reordering or inserting entries shifts the ids of every
        /// later option.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // The three Modbus timeouts run 0 to 86399 s and start at 60, one minute; Action here
            // is a hex value with 0 in all three numbers, like Printf; Icon starts as System0.
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>()
            {
                new SystemStatus(uidHlp.GetNewId(false), fxId, Status, Localization.Keys.Function.Generic.Parameters.Status),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.LogEnable),
                FunctionOptionHelper.GetOptionInt(Action, fxId, uidHlp, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Action),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "System0", Localization.Keys.Function.Generic.Parameters.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Localization.Keys.Function.Generic.Parameters.UserNote),
                FunctionOptionHelper.GetOptionInt(TimeoutModbusRtu1, fxId, uidHlp, 0, 86399, 60, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusRtu1),
                FunctionOptionHelper.GetOptionInt(TimeoutModbusRtu2, fxId, uidHlp, 0, 86399, 60, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusRtu2),
                FunctionOptionHelper.GetOptionInt(TimeoutModbusTcp, fxId, uidHlp, 0, 86399, 60, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.System.Parameters.TimeoutModbusTcp),
                FunctionOptionHelper.GetOptionString(InternetConnectionServer, fxId, uidHlp, string.Empty, Localization.Keys.Function.System.Parameters.InternetConnectionServer),
            };

            // Each option is added to the manager and given a back-reference to it.
            foreach (FunctionOptionBase opb in opbs)
            {
                // The Status option is registered first, then the rest in list order.
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }
    }
}
