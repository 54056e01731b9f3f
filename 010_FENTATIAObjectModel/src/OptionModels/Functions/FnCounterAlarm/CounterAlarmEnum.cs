using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm
{
    /// <summary>
    /// Labels of the counter alarm: actions, states, lamp, flags, modes, units and resolutions. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class CounterAlarmEnum
    {
        // Actions of the function; the value is the bit of the action mask sent to the controller.
        // Each threshold is set or raised by a value, which both actions share.
        public enum Action
        {
            StartCounting = 0,
            StopCounting = 1,
            ToggleCounting = 2,
            ClearAlarm = 3,
            SetCountWarning = 4,
            AddCountWarning = 5,
            SetCountAlarm = 6,
            AddCountAlarm = 7,
            SetTimeWarning = 8,
            AddTimeWarning = 9,
            SetTimeAlarm = 10,
            AddTimeAlarm = 11,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Stopped = 1,
            S02_Running = 2,
            S03_Inactivity = 3,
            S04_WarningAbove = 4,
            S05_WarningAboveAck = 5,
            S06_AlarmAbove = 6,
            S07_AlarmAboveAck = 7,
            S08_WarningBelow = 8,
            S09_AlarmBelow = 9,
            S10_AlarmBelowAck = 10,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Stopped = 0x01,
            B01_Running = 0x02,
            B02_Inactivity = 0x04,
            B03_WarningAbove = 0x08,
            B04_WarningAboveAck = 0x10,
            B05_AlarmAbove = 0x20,
            B06_AlarmAboveAck = 0x40,
            B07_WarningBelow = 0x80,
            B08_AlarmBelow = 0x100,
            B09_AlarmBelowAck = 0x200,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Running = 0x1,
            Stop = 0x2,
            Inactivity = 0x4,
            WaringAbove = 0x8,
            WaringAboveAck = 0x10,
            AlarmAbove = 0x20,
            AlarmAboveAck = 0x40,
            AlarmAck = 0x80,
        }

        // Units of the time values
        public enum TimeUnitEnum
        {
            UNIT_SEC = 0,
            UNIT_MIN = 1,
            UNIT_HOUR = 2,
            UNIT_DAY = 3,
        }

        private static IDictionary<int, string> _MapTimeUnit;

        // States of the alarm lamp
        public enum LampEnum
        {
            L00_Off = 0,
            L01_Warning = 1,
            L02_Alarm = 2,
            L03_AlarmAck = 3,
        }

        private static IDictionary<int, string> _MapStateLamp;

        // Values of the ControlMode option: what the function watches. The manager shows the count
        // alone in mode 0, the delta in 1 to 5, the time alone in 6 and both in 7 and 8, as the
        // detail panel does by these names; mode 5 (count, delta, start on acknowledge) has no name.
        // The order within 1-4 and within 7-8 is chosen.
        public enum Mode
        {
            CountRate = 0,
            Count = 1,
            CountWithLimit = 2,
            Rate = 3,
            RateWithLimit = 4,
            Time = 6,
            Duration = 7,
            Period = 8,
        }

        // Values of the CountResolution option: decimals of the count values
        public enum CountResolution
        {
            ZeroDecimalMax = 0,
            OneDecimalMax = 1,
            TwoDecimalMax = 2,
            ThreeDecimalMax = 3,
        }

        // Values of the TimeResolution option: decimals of the time values
        public enum TimeResolution
        {
            ZeroDecimalMax = 0,
            OneDecimalMax = 1,
            TwoDecimalMax = 2,
            ThreeDecimalMax = 3,
        }

        private static IDictionary<int, string> _MapControlMode;

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapStateBit;
        private static IDictionary<int, string> _MapFlag;

        // Returns the action map (action bit -> label key)
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.StartCounting, Localization.Keys.Function.CounterAlarm.Action.StartCounting);
                _MapAction.Add((int)Action.StopCounting, Localization.Keys.Function.CounterAlarm.Action.StopCounting);
                _MapAction.Add((int)Action.ToggleCounting, Localization.Keys.Function.CounterAlarm.Action.ToggleCounting);
                _MapAction.Add((int)Action.ClearAlarm, Localization.Keys.Function.CounterAlarm.Action.ClearAlarm);
                _MapAction.Add((int)Action.SetCountWarning, Localization.Keys.Function.CounterAlarm.Action.SetCountWarning);
                _MapAction.Add((int)Action.AddCountWarning, Localization.Keys.Function.CounterAlarm.Action.AddCountWarning);
                _MapAction.Add((int)Action.SetCountAlarm, Localization.Keys.Function.CounterAlarm.Action.SetCountAlarm);
                _MapAction.Add((int)Action.AddCountAlarm, Localization.Keys.Function.CounterAlarm.Action.AddCountAlarm);
                _MapAction.Add((int)Action.SetTimeWarning, Localization.Keys.Function.CounterAlarm.Action.SetTimeWarning);
                _MapAction.Add((int)Action.AddTimeWarning, Localization.Keys.Function.CounterAlarm.Action.AddTimeWarning);
                _MapAction.Add((int)Action.SetTimeAlarm, Localization.Keys.Function.CounterAlarm.Action.SetTimeAlarm);
                _MapAction.Add((int)Action.AddTimeAlarm, Localization.Keys.Function.CounterAlarm.Action.AddTimeAlarm);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action bit i
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "StartCounting",
                "StopCounting",
                "ToggleCounting",
                "ClearAlarm",
                "SetCountWarning|{\"cw\": <value>}",
                "AddCountWarning|{\"cw\": <value>}",
                "SetCountAlarm|{\"ca\": <value>}",
                "AddCountAlarm|{\"ca\": <value>}",
                "SetTimeWarning|{\"tw\": <value>}",
                "AddTimeWarning|{\"tw\": <value>}",
                "SetTimeAlarm|{\"ta\": <value>}",
                "AddTimeAlarm|{\"ta\": <value>}",
            };
        }

        // Returns the labels of the action bits set in the command's mask (or in act when no
        // counter alarm command is given), separated by commas
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            int mask = cmd is ActionAlarmCounter ac ? ac.Action : act;
            List<string> parts = new List<string>();
            foreach (KeyValuePair<int, string> item in GetMapAction())
            {
                if ((mask & 1 << item.Key) != 0)
                {
                    parts.Add(item.Value);
                }
            }

            return string.Join(", ", parts);
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Stopped, Localization.Keys.Function.CounterAlarm.State.S01_Stopped);
                _MapState.Add((int)State.S02_Running, Localization.Keys.Function.CounterAlarm.State.S02_Running);
                _MapState.Add((int)State.S03_Inactivity, Localization.Keys.Function.CounterAlarm.State.S03_Inactivity);
                _MapState.Add((int)State.S04_WarningAbove, Localization.Keys.Function.CounterAlarm.State.S04_WarningAbove);
                _MapState.Add((int)State.S05_WarningAboveAck, Localization.Keys.Function.CounterAlarm.State.S05_WarningAboveAck);
                _MapState.Add((int)State.S06_AlarmAbove, Localization.Keys.Function.CounterAlarm.State.S06_AlarmAbove);
                _MapState.Add((int)State.S07_AlarmAboveAck, Localization.Keys.Function.CounterAlarm.State.S07_AlarmAboveAck);
                _MapState.Add((int)State.S08_WarningBelow, Localization.Keys.Function.CounterAlarm.State.S08_WarningBelow);
                _MapState.Add((int)State.S09_AlarmBelow, Localization.Keys.Function.CounterAlarm.State.S09_AlarmBelow);
                _MapState.Add((int)State.S10_AlarmBelowAck, Localization.Keys.Function.CounterAlarm.State.S10_AlarmBelowAck);
            }

            return _MapState;
        }

        // Returns the label of a state; an unknown state gives its number
        public static string GetStateString(int state)
        {
            if (_MapState == null)
            {
                GetMapState();
            }

            if (_MapState.ContainsKey(state))
            {
                return _MapState[state];
            }

            return state.ToString();
        }

        // Same labels as GetMapState, keyed by the state bit
        public static IDictionary<int, string> GetMapStateBit()
        {
            if (_MapStateBit == null)
            {
                _MapStateBit = new Dictionary<int, string>();
                _MapStateBit.Add(1 << ((int)State.S01_Stopped - 1), Localization.Keys.Function.CounterAlarm.State.S01_Stopped);
                _MapStateBit.Add(1 << ((int)State.S02_Running - 1), Localization.Keys.Function.CounterAlarm.State.S02_Running);
                _MapStateBit.Add(1 << ((int)State.S03_Inactivity - 1), Localization.Keys.Function.CounterAlarm.State.S03_Inactivity);
                _MapStateBit.Add(1 << ((int)State.S04_WarningAbove - 1), Localization.Keys.Function.CounterAlarm.State.S04_WarningAbove);
                _MapStateBit.Add(1 << ((int)State.S05_WarningAboveAck - 1), Localization.Keys.Function.CounterAlarm.State.S05_WarningAboveAck);
                _MapStateBit.Add(1 << ((int)State.S06_AlarmAbove - 1), Localization.Keys.Function.CounterAlarm.State.S06_AlarmAbove);
                _MapStateBit.Add(1 << ((int)State.S07_AlarmAboveAck - 1), Localization.Keys.Function.CounterAlarm.State.S07_AlarmAboveAck);
                _MapStateBit.Add(1 << ((int)State.S08_WarningBelow - 1), Localization.Keys.Function.CounterAlarm.State.S08_WarningBelow);
                _MapStateBit.Add(1 << ((int)State.S09_AlarmBelow - 1), Localization.Keys.Function.CounterAlarm.State.S09_AlarmBelow);
                _MapStateBit.Add(1 << ((int)State.S10_AlarmBelowAck - 1), Localization.Keys.Function.CounterAlarm.State.S10_AlarmBelowAck);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.CounterAlarm.Flag.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Stop, Localization.Keys.Function.CounterAlarm.Flag.Stop.Localize());
                _MapFlag.Add((int)FlagEnum.Inactivity, Localization.Keys.Function.CounterAlarm.Flag.Inactivity.Localize());
                _MapFlag.Add((int)FlagEnum.WaringAbove, Localization.Keys.Function.CounterAlarm.Flag.WaringAbove.Localize());
                _MapFlag.Add((int)FlagEnum.WaringAboveAck, Localization.Keys.Function.CounterAlarm.Flag.WaringAboveAck.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmAbove, Localization.Keys.Function.CounterAlarm.Flag.AlarmAbove.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmAboveAck, Localization.Keys.Function.CounterAlarm.Flag.AlarmAboveAck.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmAck, Localization.Keys.Function.CounterAlarm.Flag.AlarmAck.Localize());
            }

            return _MapFlag;
        }

        // Returns the text of a single flag; any other value gives its number
        public static string GetFlagString(int flag)
        {
            if (_MapFlag == null)
            {
                GetMapFlag();
            }

            if (_MapFlag.ContainsKey(flag))
            {
                return _MapFlag[flag];
            }

            return flag.ToString();
        }

        public static string GetFlagString(FlagEnum flag)
        {
            return GetFlagString((int)flag);
        }

        // Returns the time unit map (unit -> label key)
        public static IDictionary<int, string> GetMapTimeUnit()
        {
            if (_MapTimeUnit == null)
            {
                _MapTimeUnit = new Dictionary<int, string>();
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_SEC, Localization.Keys.Function.CounterAlarm.TimeUnit.UNIT_SEC);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_MIN, Localization.Keys.Function.CounterAlarm.TimeUnit.UNIT_MIN);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_HOUR, Localization.Keys.Function.CounterAlarm.TimeUnit.UNIT_HOUR);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_DAY, Localization.Keys.Function.CounterAlarm.TimeUnit.UNIT_DAY);
            }

            return _MapTimeUnit;
        }

        // Returns the unit symbol shown beside a time value; an unknown unit gives seconds
        public static string GetLabelUnit(int unit)
        {
            switch ((TimeUnitEnum)unit)
            {
                case TimeUnitEnum.UNIT_MIN:
                    return "min";
                case TimeUnitEnum.UNIT_HOUR:
                    return "h";
                case TimeUnitEnum.UNIT_DAY:
                    return "d";
                default:
                    return "s";
            }
        }

        // Returns the lamp map (lamp state -> label key)
        public static IDictionary<int, string> GetMapStateLamp()
        {
            if (_MapStateLamp == null)
            {
                _MapStateLamp = new Dictionary<int, string>();
                _MapStateLamp.Add((int)LampEnum.L00_Off, Localization.Keys.Function.CounterAlarm.Lamp.L00_Off);
                _MapStateLamp.Add((int)LampEnum.L01_Warning, Localization.Keys.Function.CounterAlarm.Lamp.L01_Warning);
                _MapStateLamp.Add((int)LampEnum.L02_Alarm, Localization.Keys.Function.CounterAlarm.Lamp.L02_Alarm);
                _MapStateLamp.Add((int)LampEnum.L03_AlarmAck, Localization.Keys.Function.CounterAlarm.Lamp.L03_AlarmAck);
            }

            return _MapStateLamp;
        }

        // Returns the label of a lamp state; an unknown state gives its number
        public static string GetLampStateEString(int lamp)
        {
            IDictionary<int, string> map = GetMapStateLamp();
            return map.ContainsKey(lamp) ? map[lamp] : lamp.ToString();
        }

        // Returns the mode map (ControlMode option value -> label key)
        public static IDictionary<int, string> GetMapControlMode()
        {
            if (_MapControlMode == null)
            {
                _MapControlMode = new Dictionary<int, string>();
                _MapControlMode.Add((int)Mode.CountRate, Localization.Keys.Function.CounterAlarm.Mode.CountRate);
                _MapControlMode.Add((int)Mode.Count, Localization.Keys.Function.CounterAlarm.Mode.Count);
                _MapControlMode.Add((int)Mode.CountWithLimit, Localization.Keys.Function.CounterAlarm.Mode.CountWithLimit);
                _MapControlMode.Add((int)Mode.Rate, Localization.Keys.Function.CounterAlarm.Mode.Rate);
                _MapControlMode.Add((int)Mode.RateWithLimit, Localization.Keys.Function.CounterAlarm.Mode.RateWithLimit);
                _MapControlMode.Add((int)Mode.Time, Localization.Keys.Function.CounterAlarm.Mode.Time);
                _MapControlMode.Add((int)Mode.Duration, Localization.Keys.Function.CounterAlarm.Mode.Duration);
                _MapControlMode.Add((int)Mode.Period, Localization.Keys.Function.CounterAlarm.Mode.Period);
            }

            return _MapControlMode;
        }

        // Returns the actions an action panel hides: the set-points of the other kind of mode (time
        // modes have no count set-points and the other way round), and the opposite of a checked
        // start or stop.
        public static IList<int> GetActionHideList(int controlMode, IList<int> visibleChecked)
        {
            List<int> hide = new List<int>();
            bool timeMode = controlMode == (int)Mode.Time || controlMode == (int)Mode.Duration || controlMode == (int)Mode.Period;
            for (Action a = Action.SetCountWarning; a <= Action.AddTimeAlarm; a++)
            {
                if (timeMode == a < Action.SetTimeWarning)
                {
                    hide.Add((int)a);
                }
            }

            if (visibleChecked.Contains((int)Action.StartCounting))
            {
                hide.Add((int)Action.StopCounting);
            }
            else if (visibleChecked.Contains((int)Action.StopCounting))
            {
                hide.Add((int)Action.StartCounting);
            }

            return hide;
        }

    }
}
