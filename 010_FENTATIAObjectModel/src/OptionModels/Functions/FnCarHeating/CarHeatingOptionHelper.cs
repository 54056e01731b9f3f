/*
 * Registers the full option set of one car heating function with the option manager. SetupOptions
 * builds the list in a fixed order, with Status and RtcLocal taking their ids straight from
 * uidHlp.GetNewId(). It then appends one LocalGroupOptions per LocalGroups entry. Finally it adds
 * every option to the manager and points each one back at that manager.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.CarHeating;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating
{
    /// <summary>
    /// Creates the options of a car heating function under the names its getters look them up by:
    /// the two outdoor temperatures with the heating advance each needs, the temperature taken
    /// when the probe fails, and the comparator, manual and disable timers.
    /// </summary>
    public static class CarHeatingOptionHelper
    {
        /// <summary>
        /// Local group names, created in this order after every other option; each becomes one
        /// LocalGroupOptions. The comparator uses these four plus LocalComparator.
        /// </summary>
        public static readonly string[] LocalGroups = { "LocalInputs", "LocalCommands", "LocalOutputs", "LocalFeedbacks" };

        /// <summary>
        /// fxId is the owning function's id and is passed into every option as its owner.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Element initializers run top to bottom, so ids are drawn in list order. Action takes
            // 0 to (int)FORCE_OFF, which is 5, defaulting to 0 (NONE). The three timers are
            // seconds up to 86399, defaulting to 3600 for disable and 7200 for comparator and
            // manual. Temperatures take -40 to 40 with one decimal, defaulting to 5, -10 and -10
            // for the fail state. Advance times reach 14400 seconds, four hours, defaulting to
            // 3600 and 7200.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new CarHeatingStatus(uidHlp.GetNewId(), fxId, "Status", Generic.Status),
                FunctionOptionHelper.GetOptionInt("Action", fxId, uidHlp, 0, (int)CarHeatingEnum.Action.FORCE_OFF, 0, FormatEnum.Integer, string.Empty, Generic.Action),
                FunctionOptionHelper.GetOptionInt("Printf", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString("Icon", fxId, uidHlp, "CarHeating0", Generic.Icon),
                FunctionOptionHelper.GetOptionString("UserNote", fxId, uidHlp, string.Empty, Generic.UserNote),
                FunctionOptionHelper.GetOptionInt("TimerDisable", fxId, uidHlp, 0, 86399, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.TimerDisable),
                FunctionOptionHelper.GetOptionInt("TimerComparator", fxId, uidHlp, 0, 86399, 7200, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.TimerComparator),
                FunctionOptionHelper.GetOptionInt("TimerManual", fxId, uidHlp, 0, 86399, 7200, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.TimerManual),
                FunctionOptionHelper.GetOptionDouble("Temperature1", fxId, uidHlp, -40, 40, 5, FormatEnum.Dp1, "EngTempC", Keys.Options.Temperature1),
                FunctionOptionHelper.GetOptionDouble("Temperature2", fxId, uidHlp, -40, 40, -10, FormatEnum.Dp1, "EngTempC", Keys.Options.Temperature2),
                FunctionOptionHelper.GetOptionInt("AdvanceTime1", fxId, uidHlp, 0, 14400, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.AdvanceTime1),
                FunctionOptionHelper.GetOptionInt("AdvanceTime2", fxId, uidHlp, 0, 14400, 7200, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.AdvanceTime2),
                FunctionOptionHelper.GetOptionDouble("TemperatureFailState", fxId, uidHlp, -40, 40, -10, FormatEnum.Dp1, "EngTempC", Keys.Options.TemperatureFailState),
                new RtcActivities(uidHlp.GetNewId(), fxId, "RtcLocal", Generic.RtcActivities),
                FunctionOptionHelper.GetOptionInt("CustomOptions", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
            };
            // Local groups are appended after all options above, so their ids come later, in
            // LocalGroups order.
            foreach (string grp in LocalGroups)
                lstOption.Add(new LocalGroupOptions(uidHlp.GetNewId(), fxId, grp));

            // The loop walks the list in creation order, local groups included; each option is
            // added first and given its OptionManager right after.
            foreach (FunctionOptionBase item in lstOption)
            {
                optionManager.Add(item);

                item.OptionManager = optionManager;
            }
        }
    }
}
