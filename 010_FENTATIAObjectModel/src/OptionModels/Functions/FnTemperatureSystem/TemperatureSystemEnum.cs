/*
 * Gathers the enumerations of the temperature system function and the tables that turn their
 * numbers into localization keys. Each map or list method builds a new dictionary on every call.
 * The string helpers look a number up through the private Lookup, which falls back to the number's
 * own text. ConfigFlag names the bits of the Config option, while the status-flag helpers read
 * TemperatureSystemStatus.FlagsEnum.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    // Enumeration class for the "Temperature system" function
    public static class TemperatureSystemEnum
    {
        /// <summary>
        /// Bits of the Config option: the season calendar, the season algorithm, the heating pump
        /// and the cooling pump. Several names stand for one bit (wizard, maps, compiler, panels).
        /// </summary>
        [Flags]
        public enum ConfigFlag
        {
            /// <summary>
            /// There are four bits, 0x01 to 0x08, and together they make 0x0F, the top of the
            /// Config option's range.
            /// </summary>
            Empty = 0,
            ByBit0 = 0x01,
            ByBit1 = 0x02,
            ByBit2 = 0x04,
            ByBit3 = 0x08,

            /// <summary>
            /// Aliases share one value, so ConfigFlag.Rtc == ConfigFlag.UseSeasonRTC is true, and
            /// ToString on such a value may return any of its names. Compare values, not text.
            /// </summary>
            TemperatureSummerWinterEnabled = ByBit0,
            Rtc = ByBit0,
            UseSeasonRTC = ByBit0,
            SeasonEnable = ByBit0,
            HaveSummerAlgorithm = ByBit0,
            RtcAndOrAlgorithm = ByBit0,

            AlgorithmEnabled = ByBit1,
            Algorithm = ByBit1,
            AlgorithmEnable = ByBit1,
            UseAlgorithm = ByBit1,
            IsDualZone = ByBit1,
            HeatGoodRoom = ByBit1,
            FLG_FNTEMPERATURESYSTEM_CONFIG__TEMPERATURE_OUTDOOR_DMD = ByBit1,

            HeatingPumpEnabled = ByBit2,
            Heat = ByBit2,
            PumpHeating = ByBit2,
            UseHeatPump = ByBit2,
            CEnableHeatPump = ByBit2,
            HPPumpEnable = ByBit2,
            HavePump = ByBit2,
            FLG_FNTEMPERATURESYSTEM_CONFIG__PUMP_HEAT = ByBit2,

            CoolingPumpEnabled = ByBit3,
            Cool = ByBit3,
            PumpCooling = ByBit3,
            UseCoolPump = ByBit3,
            CEnableCoolPump = ByBit3,
            HCPumpEnable = ByBit3,
            HavePumpRefresh = ByBit3,
            FLG_FNTEMPERATURESYSTEM_CONFIG__PUMP_COOL = ByBit3,
        }

        // Season (state of the function)
        public enum StateEnum
        {
            /// <summary>
            /// The values start at 1, so 0 has no map entry and GetStateString(0) returns "0".
            /// </summary>
            Winter = 1,
            Summer,
            Mid,
        }

        public enum ActionEnum
        {
            /// <summary>
            /// The values run from 0 to 6, and A06_DisableOff is the upper bound of the Action
            /// option.
            /// </summary>
            None = 0,
            A01_Winter,
            A02_Summer,
            A03_Mid,
            A04_Automatic,
            A05_DisableOn,
            A06_DisableOff,
        }

        public enum AlgorithmStateEnum
        {
            Off = 0,
            Winter,
            Summer,
            Mid,
        }

        public enum PumpStateEnum
        {
            /// <summary>
            /// The values run from 0 to 3 and are matched one to one by GetPumpMapState.
            /// </summary>
            Off = 0,
            On,
            DelayPump,
            DelayValve,
        }

        // How the calendar and the algorithm are combined: 0 = AND, any other value = OR
        public enum AndOrEnum
        {
            And = 0,
            Or,
        }

        public static IDictionary<int, string> GetMapState()
        {
            return new Dictionary<int, string>
            {
                { (int)StateEnum.Winter, Keys.State.Winter },
                { (int)StateEnum.Summer, Keys.State.Summer },
                { (int)StateEnum.Mid, Keys.State.Mid },
            };
        }

        public static IDictionary<int, string> GetStateList() => GetMapState();

        public static string GetStateString(int state) => Lookup(GetMapState(), state);

        public static IDictionary<int, string> GetActionList()
        {
            return new Dictionary<int, string>
            {
                { (int)ActionEnum.None, string.Empty },
                { (int)ActionEnum.A01_Winter, Keys.Action.A01_Winter },
                { (int)ActionEnum.A02_Summer, Keys.Action.A02_Summer },
                { (int)ActionEnum.A03_Mid, Keys.Action.A03_Mid },
                { (int)ActionEnum.A04_Automatic, Keys.Action.A04_Automatic },
                { (int)ActionEnum.A05_DisableOn, Keys.Action.A05_DisableOn },
                { (int)ActionEnum.A06_DisableOff, Keys.Action.A06_DisableOff },
            };
        }

        // Text of the action, from the command when one is given
        public static string GetActionTxt(int act, BaseAction cmd = null)
        {
            // An ActionInt command overrides act, while a null command or any other BaseAction
            // leaves act unchanged. For example, act 2 with no command gives the A02_Summer key,
            // act 0 gives an empty string and act 9 gives "9".
            if (cmd is ActionInt a)
                act = a.Action;
            return act == (int)ActionEnum.None ? string.Empty : Lookup(GetActionList(), act);
        }

        public static IList<string> GetMapActionWebApi()
        {
            // The six names follow the order A01_Winter to A06_DisableOff. None has no entry, so
            // the name for action n sits at index n − 1.
            return new List<string> { "SetWinterSeason", "SetSummerSeason", "SetMidSeason", "RemoveSetSeason", "DisableOn", "DisableOff" };
        }

        public static IDictionary<int, string> GetMapFlag()
        {
            var map = new Dictionary<int, string>();
            // Builds one entry per named bit, keyed by its value; for example, 0x0200 maps to
            // "SeasonWinterForced", and None is skipped. Enum.GetValues lists every member, so an
            // alias added to FlagsEnum would repeat a key and make Add throw.
            foreach (TemperatureSystemStatus.FlagsEnum flag in Enum.GetValues(typeof(TemperatureSystemStatus.FlagsEnum)))
            {
                if (flag != TemperatureSystemStatus.FlagsEnum.None)
                    map.Add((int)flag, flag.ToString());
            }
            return map;
        }

        // Where the season in force comes from, read from the status flags
        public static string GetSeasonRtcStateString(int flags)
        {
            // Checks in priority order: forced, then calendar, then algorithm. Flags 0x0209
            // (SeasonWinter, SeasonWinterCalendar and SeasonWinterForced) give the Forced key, and
            // 0x0041 gives Algorithm. Either 0x0001 alone or 0 gives an empty string, because the
            // plain season bits are never tested.
            var f = (TemperatureSystemStatus.FlagsEnum)flags;
            if (f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonWinterForced) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonSummerForced) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonMidForced))
                return Keys.SeasonSource.Forced;
            if (f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonWinterCalendar) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonSummerCalendar) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonMidCalendar))
                return Keys.SeasonSource.Calendar;
            if (f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonWinterAlgorithm) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonSummerAlgorithm) || f.HasFlag(TemperatureSystemStatus.FlagsEnum.SeasonMidAlgorithm))
                return Keys.SeasonSource.Algorithm;
            return string.Empty;
        }

        public static IDictionary<int, string> GetAlgorithmMapState()
        {
            return new Dictionary<int, string>
            {
                { (int)AlgorithmStateEnum.Off, Keys.AlgorithmState.Off },
                { (int)AlgorithmStateEnum.Winter, Keys.AlgorithmState.Winter },
                { (int)AlgorithmStateEnum.Summer, Keys.AlgorithmState.Summer },
                { (int)AlgorithmStateEnum.Mid, Keys.AlgorithmState.Mid },
            };
        }

        public static string GetAlgorithmStateString(int state) => Lookup(GetAlgorithmMapState(), state);

        public static IDictionary<int, string> GetPumpMapState()
        {
            return new Dictionary<int, string>
            {
                { (int)PumpStateEnum.Off, Keys.PumpState.Off },
                { (int)PumpStateEnum.On, Keys.PumpState.On },
                { (int)PumpStateEnum.DelayPump, Keys.PumpState.DelayPump },
                { (int)PumpStateEnum.DelayValve, Keys.PumpState.DelayValve },
            };
        }

        public static string GetPumpControlStateString(int state) => Lookup(GetPumpMapState(), state);

        public static IDictionary<int, string> GetAndOrList()
        {
            // Lists both AndOr values; the RtcAndOrAlgorithm option runs from 0 to Or, which is 1.
            return new Dictionary<int, string>
            {
                { (int)AndOrEnum.And, Keys.AndOr.And },
                { (int)AndOrEnum.Or, Keys.AndOr.Or },
            };
        }

        private static string Lookup(IDictionary<int, string> map, int value)
        {
            // Falls back to the number's text; for example, value 7 in the pump map returns "7",
            // so an unknown state still yields text instead of throwing.
            return map.TryGetValue(value, out var txt) ? txt : value.ToString();
        }
    }
}
