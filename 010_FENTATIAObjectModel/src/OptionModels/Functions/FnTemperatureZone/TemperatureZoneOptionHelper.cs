/*
 * Builds every option of one temperature zone function and registers each with the option manager,
 * all owned by fxId. SetupOptions fills one list in a fixed order. First come status, action, log,
 * icon, note and config flags. Then the heating block (control, auxiliary and fan coil options and
 * four set points), the mirrored cooling block, the disable timer, local scheduling and two custom
 * slots. One LocalGroupOptions per LocalGroups entry is appended after these. Only then are the
 * options registered. SetPoint gives all eight set points identical limits, differing only in
 * name, current value and label.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Measurement;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Creates the options of a temperature zone under the names its getters look them up by:
    /// the zone's status and command, then for heating and for cooling the control, auxiliary
    /// stage and fan coil (parameters and status) and the set points.
    /// </summary>
    public static class TemperatureZoneOptionHelper
    {
        /// <summary>
        /// SetupOptions appends one LocalGroupOptions per entry, in this order, after all fixed
        /// options, so these seven come last in both creation and registration. Each entry is used
        /// verbatim as a system name.
        /// </summary>
        public static readonly string[] LocalGroups =
        {
            "LocalProbes", "LocalOutputs", "LocalCommands", "LocalFeedbacks", "LocalDisplay", "LocalUmididty", "LocalCo2"
        };

        /// <summary>
        /// Ids are drawn from uidHlp as the list initializer runs top to bottom, so moving an entry
        /// changes which id that option and every later one receives. Nothing is returned; the only
        /// effect is on optionManager and the created options.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Both flag bits are ORed and cast to int, so a new zone starts with exactly these two
            // set and every other bit clear.
            int defaultFlags = (int)(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT | TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_S1);

            // The heating and cooling blocks use the same option types and names that differ only
            // in the Heat/Cool or Heating/Cooling prefix. Heating set points default to 20, 18, 16
            // and 21 (Sm), cooling to 24, 26, 28 and 23, all inside the 5 to 35 band SetPoint
            // applies. ConfigFlags spans 0 to int.MaxValue, so an int with the sign bit set is
            // outside its range. TimerDisable spans 0 to 86399 seconds, one short of 24 × 3600,
            // and defaults to 3600, one hour.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new TemperatureZoneStatus(uidHlp.GetNewId(), fxId, "Status", Generic.Status),
                new TemperatureZoneAction(uidHlp.GetNewId(), fxId, "Action", Generic.Action),
                FunctionOptionHelper.GetOptionInt("Printf", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString("Icon", fxId, uidHlp, "TemperatureZone0", Generic.Icon),
                FunctionOptionHelper.GetOptionString("UserNote", fxId, uidHlp, string.Empty, Generic.UserNote),
                FunctionOptionHelper.GetOptionInt("ConfigFlags", fxId, uidHlp, 0, int.MaxValue, defaultFlags, FormatEnum.Hexadecimal, string.Empty, Generic.Flags),
                new ControlParameters(uidHlp.GetNewId(), fxId, "HeatControlParameters", Keys.Options.HeatControlParameters),
                new ControlStatus(uidHlp.GetNewId(), fxId, "HeatControlStatus", Keys.Options.HeatControlStatus),
                new AuxiliaryParameters(uidHlp.GetNewId(), fxId, "HeatAuxParameters", Keys.Options.HeatAuxParameters),
                new AuxiliaryStatus(uidHlp.GetNewId(), fxId, "HeatAuxStatus", Keys.Options.HeatAuxStatus),
                new FanCoilParameters(uidHlp.GetNewId(), fxId, "HeatFanCoilParameters", Keys.Options.HeatFanCoilParameters),
                new FanCoilStatus(uidHlp.GetNewId(), fxId, "HeatFanCoilStatus", Keys.Options.HeatFanCoilStatus),
                SetPoint(uidHlp, fxId, "SpHeatingS1", 20, Keys.Options.SpHeatingS1),
                SetPoint(uidHlp, fxId, "SpHeatingS2", 18, Keys.Options.SpHeatingS2),
                SetPoint(uidHlp, fxId, "SpHeatingS3", 16, Keys.Options.SpHeatingS3),
                SetPoint(uidHlp, fxId, "SpHeatingSm", 21, Keys.Options.SpHeatingSm),
                new ControlParameters(uidHlp.GetNewId(), fxId, "CoolControlParameters", Keys.Options.CoolControlParameters),
                new ControlStatus(uidHlp.GetNewId(), fxId, "CoolControlStatus", Keys.Options.CoolControlStatus),
                new AuxiliaryParameters(uidHlp.GetNewId(), fxId, "CoolAuxParameters", Keys.Options.CoolAuxParameters),
                new AuxiliaryStatus(uidHlp.GetNewId(), fxId, "CoolAuxStatus", Keys.Options.CoolAuxStatus),
                new FanCoilParameters(uidHlp.GetNewId(), fxId, "CoolFanCoilParameters", Keys.Options.CoolFanCoilParameters),
                new FanCoilStatus(uidHlp.GetNewId(), fxId, "CoolFanCoilStatus", Keys.Options.CoolFanCoilStatus),
                SetPoint(uidHlp, fxId, "SpCoolingS1", 24, Keys.Options.SpCoolingS1),
                SetPoint(uidHlp, fxId, "SpCoolingS2", 26, Keys.Options.SpCoolingS2),
                SetPoint(uidHlp, fxId, "SpCoolingS3", 28, Keys.Options.SpCoolingS3),
                SetPoint(uidHlp, fxId, "SpCoolingSm", 23, Keys.Options.SpCoolingSm),
                FunctionOptionHelper.GetOptionInt("TimerDisable", fxId, uidHlp, 0, 86399, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.Options.TimerDisable),
                new RtcActivities(uidHlp.GetNewId(), fxId, "RtcLocal", Generic.RtcActivities),
                FunctionOptionHelper.GetOptionInt("CustomHeat", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
                FunctionOptionHelper.GetOptionInt("CustomCool", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
            };
            // Runs after the initializer has finished, so the group options follow CustomCool in
            // both id order and registration order.
            foreach (string grp in LocalGroups)
                lstOption.Add(new LocalGroupOptions(uidHlp.GetNewId(), fxId, grp));

            // Registration starts only once every option exists, and each option is added to the
            // manager before its OptionManager property is set.
            foreach (FunctionOptionBase item in lstOption)
            {
                optionManager.Add(item);

                item.OptionManager = optionManager;
            }
        }

        // A set point with its value and limits of 5 to 35 °C, in the accepted -20 to 250 (017's ApiNotes), with half a degree of dead band
        private static SetPointParameters SetPoint(IIdHelper uidHlp, int fxId, string name, double value, ILocalizationKey key)
        {
            // One id covers the whole set point; the four values below are assets inside this
            // single option.
            var sp = new SetPointParameters(uidHlp.GetNewId(), fxId, name, key);
            sp.SpMin.SetDefault(-20, 250, 5, MeasureUnitSystemNames.None);
            sp.SpMax.SetDefault(-20, 250, 35, MeasureUnitSystemNames.None);
            // Only SpCur takes the caller's value. For example, SpHeatingS1 gets 20 and
            // SpCoolingS3 gets 28, each between SpMin 5 and SpMax 35. All four assets pass
            // MeasureUnitSystemNames.None.
            sp.SpCur.SetDefault(-20, 250, value, MeasureUnitSystemNames.None);
            sp.SpDead.SetDefault(0, 10, 0.5, MeasureUnitSystemNames.None);
            return sp;
        }
    }
}
