/*
 * Builds the full set of options for one temperature system function and registers them with an
 * option manager. SetupOptions creates the status, settings, algorithm, pump and plain value
 * options, then adds one local-group option per entry of LocalGroups, and finally hands each
 * option to the manager. Every option is owned by fxId and draws its id from uidHlp in the order
 * the list is built.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    /// <summary>
    /// Creates the options of a temperature system under the names its getters look them up by.
    /// </summary>
    public static class FnTemperatureSystemOptionHelper
    {
        /// <summary>
        /// Five group names, each of which becomes a LocalGroupOptions appended after the fixed
        /// options. A new entry here therefore adds one more option at the end, and its id is drawn
        /// last.
        /// </summary>
        public static readonly string[] LocalGroups =
        {
            "LocalCommands", "LocalOutputs", "LocalFeedbacks", "LocalTemperatureZone", "LocalTemperature"
        };

        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Action runs from 0 to A06_DisableOff, which is 6. Config runs from 0 to 0x0F, which
            // covers all four ConfigFlag bits, and starts at Rtc, bit 0 (0x01). Heating and
            // cooling each get a PumpParameters and PumpControlStatus pair, and both
            // PumpParameters use the same delay keys.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new TemperatureSystemStatus(uidHlp.GetNewId(), fxId, "Status", Generic.Status),
                FunctionOptionHelper.GetOptionInt("Action", fxId, uidHlp, 0, (int)TemperatureSystemEnum.ActionEnum.A06_DisableOff, 0, FormatEnum.Integer, string.Empty, Generic.Action),
                FunctionOptionHelper.GetOptionInt("Printf", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString("Icon", fxId, uidHlp, "TemperatureSystem0", Generic.Icon),
                FunctionOptionHelper.GetOptionString("UserNote", fxId, uidHlp, string.Empty, Generic.UserNote),
                FunctionOptionHelper.GetOptionInt("Config", fxId, uidHlp, 0, 0x0F, (int)TemperatureSystemEnum.ConfigFlag.Rtc, FormatEnum.Hexadecimal, string.Empty, Generic.Flags),
                new SeasontRtcParameters(uidHlp.GetNewId(), fxId, "SeasonRtc", Keys.Options.SeasonRtc),
                new AlgorithmParameters(uidHlp.GetNewId(), fxId, "Algorithm", Keys.Options.Algorithm),
                new AlgorithmStatus(uidHlp.GetNewId(), fxId, "AlgorithmStatus", Keys.Options.AlgorithmStatus),
                new PumpParameters(uidHlp.GetNewId(), fxId, "PumpHeating", Keys.Options.PumpHeating, Keys.Parameters.Pump.DelayPump, Keys.Parameters.Pump.DelayValve),
                new PumpControlStatus(uidHlp.GetNewId(), fxId, "PumpHeatingStatus", Keys.Options.PumpHeatingStatus),
                new PumpParameters(uidHlp.GetNewId(), fxId, "PumpCooling", Keys.Options.PumpCooling, Keys.Parameters.Pump.DelayPump, Keys.Parameters.Pump.DelayValve),
                new PumpControlStatus(uidHlp.GetNewId(), fxId, "PumpCoolingStatus", Keys.Options.PumpCoolingStatus),
                FunctionOptionHelper.GetOptionInt("RtcAndOrAlgorithm", fxId, uidHlp, 0, (int)TemperatureSystemEnum.AndOrEnum.Or, 0, FormatEnum.Integer, string.Empty, Keys.Options.RtcAndOrAlgorithm),
                FunctionOptionHelper.GetOptionInt("TimerDisable", fxId, uidHlp, 0, 86399, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.TimerDisable),
                FunctionOptionHelper.GetOptionInt("Custom1", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
            };
            foreach (string grp in LocalGroups)
                lstOption.Add(new LocalGroupOptions(uidHlp.GetNewId(), fxId, grp));

            foreach (FunctionOptionBase item in lstOption)
            {
                // Each option is added to the manager first and then given its OptionManager
                // reference, so the manager and every option point at each other.
                optionManager.Add(item);

                item.OptionManager = optionManager;
            }
        }
    }
}
