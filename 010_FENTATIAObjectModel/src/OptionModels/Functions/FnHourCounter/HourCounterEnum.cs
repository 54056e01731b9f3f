using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter
{
    /// <summary>
    /// Labels and default bindings of the hour counter. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class HourCounterEnum
    {
        // Actions of the function; the value is the action id sent to the controller. SetTime, the one
        // that carries a value, is 5; DisableToggle = 1 is chosen.
        public enum Action
        {
            None = 0,
            DisableToggle = 1,
            Ack = 2,
            DisableOn = 3,
            DisableOff = 4,
            SetTime = 5,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
            S03_Disabled = 3,
            S04_WarningOff = 4,
            S05_WarningOn = 5,
            S06_AlarmOff = 6,
            S07_AlarmOn = 7,
            S08_AlarmAckOff = 8,
            S09_AlarmAckOn = 9,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Off = 0x01,
            B01_On = 0x02,
            B02_Disabled = 0x04,
            B03_WarningOff = 0x08,
            B04_WarningOn = 0x10,
            B05_AlarmOff = 0x20,
            B06_AlarmOn = 0x40,
            B07_AlarmAckOff = 0x80,
            B08_AlarmAckOn = 0x100,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            OnOff = 0x1,
            Disable = 0x2,
            WarningThreshold = 0x4,
            AlarmThreshold = 0x8,
            AlarmAck = 0x10,
        }

        // Units of the time values (0 minutes, 1 hours, 2 days, 3 seconds, as the detail panel
        // gives their symbols)
        public enum TimeUnitEnum
        {
            UNIT_MIN = 0,
            UNIT_HOUR = 1,
            UNIT_DAY = 2,
            UNIT_SEC = 3,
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

        // Values of the InputMode option: 0 counts always (no input; the detail panel, the compile and
        // the web notes), else the input state that counts (1 and 2 chosen: no file gives them)
        public enum InputModeEnum
        {
            Always = 0,
            CountWhenOn = 1,
            CountWhenOff = 2,
        }

        private static IDictionary<int, string> _MapInputMode;

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapStateBit;
        private static IDictionary<int, string> _MapFlag;

        // The input mode the tool's lists ask the action map with (maps, notes, action lists).
        public const int ForTest = 2;

        // Returns the action map (action id -> label key); None has an empty label. The actions are
        // the same in every input mode.
        public static IDictionary<int, string> GetMapAction(int inputMode = 0)
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.DisableToggle, Localization.Keys.Function.HourCounter.Action.DisableToggle);
                _MapAction.Add((int)Action.Ack, Localization.Keys.Function.HourCounter.Action.Ack);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.HourCounter.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.HourCounter.Action.DisableOff);
                _MapAction.Add((int)Action.SetTime, Localization.Keys.Function.HourCounter.Action.SetTime);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "Toggle",
                "Acknowledge",
                "Disable",
                "Enable",
                "SetTime|{\"val\": <value>}",
            };
        }

        // Returns the label of an action; the action of a command, when given, takes precedence over act
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            int id = act;
            if (cmd is ActionInt ai)
            {
                id = ai.Action;
            }
            else if (cmd is ActionWithArgument aa)
            {
                id = aa.Action;
            }

            IDictionary<int, string> map = GetMapAction();
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.HourCounter.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.HourCounter.State.S02_On);
                _MapState.Add((int)State.S03_Disabled, Localization.Keys.Function.HourCounter.State.S03_Disabled);
                _MapState.Add((int)State.S04_WarningOff, Localization.Keys.Function.HourCounter.State.S04_WarningOff);
                _MapState.Add((int)State.S05_WarningOn, Localization.Keys.Function.HourCounter.State.S05_WarningOn);
                _MapState.Add((int)State.S06_AlarmOff, Localization.Keys.Function.HourCounter.State.S06_AlarmOff);
                _MapState.Add((int)State.S07_AlarmOn, Localization.Keys.Function.HourCounter.State.S07_AlarmOn);
                _MapState.Add((int)State.S08_AlarmAckOff, Localization.Keys.Function.HourCounter.State.S08_AlarmAckOff);
                _MapState.Add((int)State.S09_AlarmAckOn, Localization.Keys.Function.HourCounter.State.S09_AlarmAckOn);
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
                _MapStateBit.Add(1 << ((int)State.S01_Off - 1), Localization.Keys.Function.HourCounter.State.S01_Off);
                _MapStateBit.Add(1 << ((int)State.S02_On - 1), Localization.Keys.Function.HourCounter.State.S02_On);
                _MapStateBit.Add(1 << ((int)State.S03_Disabled - 1), Localization.Keys.Function.HourCounter.State.S03_Disabled);
                _MapStateBit.Add(1 << ((int)State.S04_WarningOff - 1), Localization.Keys.Function.HourCounter.State.S04_WarningOff);
                _MapStateBit.Add(1 << ((int)State.S05_WarningOn - 1), Localization.Keys.Function.HourCounter.State.S05_WarningOn);
                _MapStateBit.Add(1 << ((int)State.S06_AlarmOff - 1), Localization.Keys.Function.HourCounter.State.S06_AlarmOff);
                _MapStateBit.Add(1 << ((int)State.S07_AlarmOn - 1), Localization.Keys.Function.HourCounter.State.S07_AlarmOn);
                _MapStateBit.Add(1 << ((int)State.S08_AlarmAckOff - 1), Localization.Keys.Function.HourCounter.State.S08_AlarmAckOff);
                _MapStateBit.Add(1 << ((int)State.S09_AlarmAckOn - 1), Localization.Keys.Function.HourCounter.State.S09_AlarmAckOn);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.OnOff, Localization.Keys.Function.HourCounter.Flag.OnOff.Localize());
                _MapFlag.Add((int)FlagEnum.Disable, Localization.Keys.Function.HourCounter.Flag.Disable.Localize());
                _MapFlag.Add((int)FlagEnum.WarningThreshold, Localization.Keys.Function.HourCounter.Flag.WarningThreshold.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmThreshold, Localization.Keys.Function.HourCounter.Flag.AlarmThreshold.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmAck, Localization.Keys.Function.HourCounter.Flag.AlarmAck.Localize());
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
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_SEC, Localization.Keys.Function.HourCounter.TimeUnit.UNIT_SEC);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_MIN, Localization.Keys.Function.HourCounter.TimeUnit.UNIT_MIN);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_HOUR, Localization.Keys.Function.HourCounter.TimeUnit.UNIT_HOUR);
                _MapTimeUnit.Add((int)TimeUnitEnum.UNIT_DAY, Localization.Keys.Function.HourCounter.TimeUnit.UNIT_DAY);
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
                _MapStateLamp.Add((int)LampEnum.L00_Off, Localization.Keys.Function.HourCounter.Lamp.L00_Off);
                _MapStateLamp.Add((int)LampEnum.L01_Warning, Localization.Keys.Function.HourCounter.Lamp.L01_Warning);
                _MapStateLamp.Add((int)LampEnum.L02_Alarm, Localization.Keys.Function.HourCounter.Lamp.L02_Alarm);
                _MapStateLamp.Add((int)LampEnum.L03_AlarmAck, Localization.Keys.Function.HourCounter.Lamp.L03_AlarmAck);
            }

            return _MapStateLamp;
        }

        // Returns the label of a lamp state; an unknown state gives its number
        public static string GetLampStateEString(int lamp)
        {
            IDictionary<int, string> map = GetMapStateLamp();
            return map.ContainsKey(lamp) ? map[lamp] : lamp.ToString();
        }

        // Returns the input mode map (InputMode option value -> label key)
        public static IDictionary<int, string> GetMapInputMode()
        {
            if (_MapInputMode == null)
            {
                _MapInputMode = new Dictionary<int, string>();
                _MapInputMode.Add((int)InputModeEnum.Always, Localization.Keys.Function.HourCounter.InputMode.Always);
                _MapInputMode.Add((int)InputModeEnum.CountWhenOn, Localization.Keys.Function.HourCounter.InputMode.CountWhenOn);
                _MapInputMode.Add((int)InputModeEnum.CountWhenOff, Localization.Keys.Function.HourCounter.InputMode.CountWhenOff);
            }

            return _MapInputMode;
        }

        // Default link of a push button: a click acknowledges the alarm
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionWithArgument((int)Action.None, 0);
            def.Click = new ActionWithArgument((int)Action.Ack, 0);
            def.Long = new ActionWithArgument((int)Action.None, 0);
            def.VeryLong = new ActionWithArgument((int)Action.None, 0);

            return def;
        }

        // Default link of a switch: the switch disables the counting while on
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionWithArgument((int)Action.DisableOn, 0);
            def.Falling = new ActionWithArgument((int)Action.DisableOff, 0);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionWithArgument((int)Action.DisableOn, 0);
            def.Falling = new ActionWithArgument((int)Action.DisableOff, 0);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while the input counts
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Off, 0));
            re.Add(new FeedbackItem((int)State.S02_On, 1));
            re.Add(new FeedbackItem((int)State.S03_Disabled, 0));
            re.Add(new FeedbackItem((int)State.S04_WarningOff, 0));
            re.Add(new FeedbackItem((int)State.S05_WarningOn, 1));
            re.Add(new FeedbackItem((int)State.S06_AlarmOff, 0));
            re.Add(new FeedbackItem((int)State.S07_AlarmOn, 1));
            re.Add(new FeedbackItem((int)State.S08_AlarmAckOff, 0));
            re.Add(new FeedbackItem((int)State.S09_AlarmAckOn, 1));

            return re;
        }
    }
}
