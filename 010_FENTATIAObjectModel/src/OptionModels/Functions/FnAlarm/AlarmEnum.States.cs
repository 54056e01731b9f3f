using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm
{
    /// <summary>
    /// Labels and default bindings of the alarm: actions, states, lamp, flags, ISA sequences and feedback modes (the alarm types are in AlarmEnum.cs). The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static partial class AlarmEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            AlarmAck = 1,
            ResetPulse = 2,
            ForceOn = 3,
            ForceOff = 4,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Idle = 1,
            S02_Alarm = 2,
            S03_AlarmAck = 3,
            S04_AlarmGone = 4,
            S05_Reset = 5,
            S06_Disabled = 6,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Idle = 0x01,
            B01_Alarm = 0x02,
            B02_AlarmAck = 0x04,
            B03_AlarmGone = 0x08,
            B04_Reset = 0x10,
            B05_Disabled = 0x20,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            In_1 = 0x1,
            Alarm = 0x2,
            AlarmOn = 0x4,
            Ack = 0x8,
            AckOn = 0x10,
            Reset = 0x20,
            ResetRunning = 0x40,
            Siren = 0x80,
            SirenRunning = 0x100,
            TestOnActivated = 0x200,
            TestOffActivated = 0x400,
        }

        // States of the alarm lamp
        public enum LampEnum
        {
            L00_Off = 0,
            L01_Alarm = 1,
            L02_AlarmAck = 2,
            L03_Reset = 3,
        }

        private static IDictionary<int, string> _MapLamp;

        // ISA alarm sequences (Isa option)
        public enum AlarmIsa
        {
            ISA_NONE = 0,
            ISA_A = 1,
            ISA_A1 = 2,
            ISA_W = 3,
            ISA_W1 = 4,
            ISA_W5 = 5,
        }

        // Modes of a feedback of the alarm state
        public enum AlarmFeedback
        {
            FB_NONE = 0,
            FB_IMM_WHEN_NC = 1,
            FB_IMM_DISCRETE = 2,
        }

        private static IDictionary<int, string> _MapAlarmType;
        private static IDictionary<int, string> _MapAlarmIsa;

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapStateBit;
        private static IDictionary<int, string> _MapFlag;

        // Returns the action map (action id -> label key); None has an empty label
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.AlarmAck, Localization.Keys.Function.Alarm.Action.AlarmAck);
                _MapAction.Add((int)Action.ResetPulse, Localization.Keys.Function.Alarm.Action.ResetPulse);
                _MapAction.Add((int)Action.ForceOn, Localization.Keys.Function.Alarm.Action.ForceOn);
                _MapAction.Add((int)Action.ForceOff, Localization.Keys.Function.Alarm.Action.ForceOff);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "Ack",
                "Reset",
                "ForceOn",
                "ForceOff",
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
                _MapState.Add((int)State.S01_Idle, Localization.Keys.Function.Alarm.State.S01_Idle);
                _MapState.Add((int)State.S02_Alarm, Localization.Keys.Function.Alarm.State.S02_Alarm);
                _MapState.Add((int)State.S03_AlarmAck, Localization.Keys.Function.Alarm.State.S03_AlarmAck);
                _MapState.Add((int)State.S04_AlarmGone, Localization.Keys.Function.Alarm.State.S04_AlarmGone);
                _MapState.Add((int)State.S05_Reset, Localization.Keys.Function.Alarm.State.S05_Reset);
                _MapState.Add((int)State.S06_Disabled, Localization.Keys.Function.Alarm.State.S06_Disabled);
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
                _MapStateBit.Add(1 << ((int)State.S01_Idle - 1), Localization.Keys.Function.Alarm.State.S01_Idle);
                _MapStateBit.Add(1 << ((int)State.S02_Alarm - 1), Localization.Keys.Function.Alarm.State.S02_Alarm);
                _MapStateBit.Add(1 << ((int)State.S03_AlarmAck - 1), Localization.Keys.Function.Alarm.State.S03_AlarmAck);
                _MapStateBit.Add(1 << ((int)State.S04_AlarmGone - 1), Localization.Keys.Function.Alarm.State.S04_AlarmGone);
                _MapStateBit.Add(1 << ((int)State.S05_Reset - 1), Localization.Keys.Function.Alarm.State.S05_Reset);
                _MapStateBit.Add(1 << ((int)State.S06_Disabled - 1), Localization.Keys.Function.Alarm.State.S06_Disabled);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.In_1, Localization.Keys.Function.Alarm.Flag.In_1.Localize());
                _MapFlag.Add((int)FlagEnum.Alarm, Localization.Keys.Function.Alarm.Flag.Alarm.Localize());
                _MapFlag.Add((int)FlagEnum.AlarmOn, Localization.Keys.Function.Alarm.Flag.AlarmOn.Localize());
                _MapFlag.Add((int)FlagEnum.Ack, Localization.Keys.Function.Alarm.Flag.Ack.Localize());
                _MapFlag.Add((int)FlagEnum.AckOn, Localization.Keys.Function.Alarm.Flag.AckOn.Localize());
                _MapFlag.Add((int)FlagEnum.Reset, Localization.Keys.Function.Alarm.Flag.Reset.Localize());
                _MapFlag.Add((int)FlagEnum.ResetRunning, Localization.Keys.Function.Alarm.Flag.ResetRunning.Localize());
                _MapFlag.Add((int)FlagEnum.Siren, Localization.Keys.Function.Alarm.Flag.Siren.Localize());
                _MapFlag.Add((int)FlagEnum.SirenRunning, Localization.Keys.Function.Alarm.Flag.SirenRunning.Localize());
                _MapFlag.Add((int)FlagEnum.TestOnActivated, Localization.Keys.Function.Alarm.Flag.TestOnActivated.Localize());
                _MapFlag.Add((int)FlagEnum.TestOffActivated, Localization.Keys.Function.Alarm.Flag.TestOffActivated.Localize());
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

        // Returns the lamp map (lamp state -> label key)
        public static IDictionary<int, string> GetMapLamp()
        {
            if (_MapLamp == null)
            {
                _MapLamp = new Dictionary<int, string>();
                _MapLamp.Add((int)LampEnum.L00_Off, Localization.Keys.Function.Alarm.Lamp.L00_Off);
                _MapLamp.Add((int)LampEnum.L01_Alarm, Localization.Keys.Function.Alarm.Lamp.L01_Alarm);
                _MapLamp.Add((int)LampEnum.L02_AlarmAck, Localization.Keys.Function.Alarm.Lamp.L02_AlarmAck);
                _MapLamp.Add((int)LampEnum.L03_Reset, Localization.Keys.Function.Alarm.Lamp.L03_Reset);
            }

            return _MapLamp;
        }

        // Returns the label of a lamp state; an unknown state gives its number
        public static string GetLampStateEString(int lamp)
        {
            IDictionary<int, string> map = GetMapLamp();
            return map.ContainsKey(lamp) ? map[lamp] : lamp.ToString();
        }

        // Returns the alarm type map (SignalType option value -> label key)
        public static IDictionary<int, string> GetAlarmTypeList()
        {
            if (_MapAlarmType == null)
            {
                _MapAlarmType = new Dictionary<int, string>();
                _MapAlarmType.Add((int)AlarmType.Generic, Localization.Keys.Function.Alarm.AlarmType.Generic);
                _MapAlarmType.Add((int)AlarmType.Intrusion, Localization.Keys.Function.Alarm.AlarmType.Intrusion);
                _MapAlarmType.Add((int)AlarmType.Smoke, Localization.Keys.Function.Alarm.AlarmType.Smoke);
                _MapAlarmType.Add((int)AlarmType.Water, Localization.Keys.Function.Alarm.AlarmType.Water);
                _MapAlarmType.Add((int)AlarmType.TemperatureAlarm, Localization.Keys.Function.Alarm.AlarmType.TemperatureAlarm);
            }

            return _MapAlarmType;
        }

        // Returns the ISA sequence map (Isa option value -> label key)
        public static IDictionary<int, string> GetAlarmIsaList()
        {
            if (_MapAlarmIsa == null)
            {
                _MapAlarmIsa = new Dictionary<int, string>();
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_NONE, Localization.Keys.Function.Alarm.Isa.ISA_NONE);
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_A, Localization.Keys.Function.Alarm.Isa.ISA_A);
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_A1, Localization.Keys.Function.Alarm.Isa.ISA_A1);
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_W, Localization.Keys.Function.Alarm.Isa.ISA_W);
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_W1, Localization.Keys.Function.Alarm.Isa.ISA_W1);
                _MapAlarmIsa.Add((int)AlarmIsa.ISA_W5, Localization.Keys.Function.Alarm.Isa.ISA_W5);
            }

            return _MapAlarmIsa;
        }

        // Default link of a push button: a click acknowledges the alarm
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.AlarmAck);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: the switch forces the alarm on and off
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.ForceOn);
            def.Falling = new ActionInt((int)Action.ForceOff);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.ForceOn);
            def.Falling = new ActionInt((int)Action.ForceOff);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while the alarm is on
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Idle, 0));
            re.Add(new FeedbackItem((int)State.S02_Alarm, 1));
            re.Add(new FeedbackItem((int)State.S03_AlarmAck, 1));
            re.Add(new FeedbackItem((int)State.S04_AlarmGone, 0));
            re.Add(new FeedbackItem((int)State.S05_Reset, 0));
            re.Add(new FeedbackItem((int)State.S06_Disabled, 0));

            return re;
        }

        // Default link of a digital alarm input: the alarm follows the input, with no delay or pulse count
        public static BaseLink GeDefaultLinkAlarmDigital()
        {
            LinkAlarmDigital def = new LinkAlarmDigital();

            def.Inverted = false;
            def.Pulse = false;

            return def;
        }

        // Default link of an analog alarm input: mode 0, no thresholds or delays set
        public static BaseLink GeDefaultLinkAlarmAnalog()
        {
            LinkAlarmAnalog def = new LinkAlarmAnalog();

            return def;
        }
    }
}
