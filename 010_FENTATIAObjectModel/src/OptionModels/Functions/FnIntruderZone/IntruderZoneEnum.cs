using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone
{
    /// <summary>
    /// Labels and default bindings of the intruder zone. The controller numbers the states 1 to 18; their labels are the keys S01 to S18. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class IntruderZoneEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            Arming = 1,
            Disarming = 2,
            Ack = 3,
            ResetTimeout = 4,
            DisableOn = 5,
            DisableOff = 6,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01 = 1,
            S02 = 2,
            S03 = 3,
            S04 = 4,
            S05 = 5,
            S06 = 6,
            S07 = 7,
            S08 = 8,
            S09 = 9,
            S10 = 10,
            S11 = 11,
            S12 = 12,
            S13 = 13,
            S14 = 14,
            S15 = 15,
            S16 = 16,
            S17 = 17,
            S18 = 18,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_S01 = 0x01,
            B01_S02 = 0x02,
            B02_S03 = 0x04,
            B03_S04 = 0x08,
            B04_S05 = 0x10,
            B05_S06 = 0x20,
            B06_S07 = 0x40,
            B07_S08 = 0x80,
            B08_S09 = 0x100,
            B09_S10 = 0x200,
            B10_S11 = 0x400,
            B11_S12 = 0x800,
            B12_S13 = 0x1000,
            B13_S14 = 0x2000,
            B14_S15 = 0x4000,
            B15_S16 = 0x8000,
            B16_S17 = 0x10000,
            B17_S18 = 0x20000,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Armed = 0x1,
            Alarm = 0x2,
            Siren = 0x4,
            Ack = 0x8,
            Disabled = 0x10,
            TimerArming = 0x20,
            TimerDisarming = 0x40,
            TimerSiren = 0x80,
            TimerReset = 0x100,
            // The names the main panel's status icons read: the same bits, and the input and test
            // states this flag word does not carry (they stay clear).
            ArInDarmedFlag = Armed,
            InAcknowledge = Ack,
            InArming = TimerArming,
            InDearming = TimerDisarming,
            InReset = Disabled,
            InResetTimer = TimerReset,
            InSiren = Siren,
            InSirenTimer = TimerSiren,
            InOn = 0x200,
            InWasOn = 0x400,
            InTestOnFlag = 0x800,
            InTestOffFlag = 0x1000,
        }

        // Values of the lamp with no feedback link (with one, the lamp mode of the state plus 1)
        public enum LampEnum
        {
            L01_Off = 1,
            L02_Armed = 2,
            L03_Disarming = 3,
            L04_Alarm = 4,
            L05_Arming = 5,
        }

        private static IDictionary<int, string> _MapStateLamp;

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
                _MapAction.Add((int)Action.Arming, Localization.Keys.Function.IntruderZone.Action.Arming);
                _MapAction.Add((int)Action.Disarming, Localization.Keys.Function.IntruderZone.Action.Disarming);
                _MapAction.Add((int)Action.Ack, Localization.Keys.Function.IntruderZone.Action.Ack);
                _MapAction.Add((int)Action.ResetTimeout, Localization.Keys.Function.IntruderZone.Action.ResetTimeout);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.IntruderZone.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.IntruderZone.Action.DisableOff);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "Arming",
                "Disarming",
                "Ack",
                "ResetTimeout",
                "DisableOn",
                "DisableOff",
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
                _MapState.Add((int)State.S01, Localization.Keys.Function.IntruderZone.State.S01);
                _MapState.Add((int)State.S02, Localization.Keys.Function.IntruderZone.State.S02);
                _MapState.Add((int)State.S03, Localization.Keys.Function.IntruderZone.State.S03);
                _MapState.Add((int)State.S04, Localization.Keys.Function.IntruderZone.State.S04);
                _MapState.Add((int)State.S05, Localization.Keys.Function.IntruderZone.State.S05);
                _MapState.Add((int)State.S06, Localization.Keys.Function.IntruderZone.State.S06);
                _MapState.Add((int)State.S07, Localization.Keys.Function.IntruderZone.State.S07);
                _MapState.Add((int)State.S08, Localization.Keys.Function.IntruderZone.State.S08);
                _MapState.Add((int)State.S09, Localization.Keys.Function.IntruderZone.State.S09);
                _MapState.Add((int)State.S10, Localization.Keys.Function.IntruderZone.State.S10);
                _MapState.Add((int)State.S11, Localization.Keys.Function.IntruderZone.State.S11);
                _MapState.Add((int)State.S12, Localization.Keys.Function.IntruderZone.State.S12);
                _MapState.Add((int)State.S13, Localization.Keys.Function.IntruderZone.State.S13);
                _MapState.Add((int)State.S14, Localization.Keys.Function.IntruderZone.State.S14);
                _MapState.Add((int)State.S15, Localization.Keys.Function.IntruderZone.State.S15);
                _MapState.Add((int)State.S16, Localization.Keys.Function.IntruderZone.State.S16);
                _MapState.Add((int)State.S17, Localization.Keys.Function.IntruderZone.State.S17);
                _MapState.Add((int)State.S18, Localization.Keys.Function.IntruderZone.State.S18);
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
                _MapStateBit.Add(1 << ((int)State.S01 - 1), Localization.Keys.Function.IntruderZone.State.S01);
                _MapStateBit.Add(1 << ((int)State.S02 - 1), Localization.Keys.Function.IntruderZone.State.S02);
                _MapStateBit.Add(1 << ((int)State.S03 - 1), Localization.Keys.Function.IntruderZone.State.S03);
                _MapStateBit.Add(1 << ((int)State.S04 - 1), Localization.Keys.Function.IntruderZone.State.S04);
                _MapStateBit.Add(1 << ((int)State.S05 - 1), Localization.Keys.Function.IntruderZone.State.S05);
                _MapStateBit.Add(1 << ((int)State.S06 - 1), Localization.Keys.Function.IntruderZone.State.S06);
                _MapStateBit.Add(1 << ((int)State.S07 - 1), Localization.Keys.Function.IntruderZone.State.S07);
                _MapStateBit.Add(1 << ((int)State.S08 - 1), Localization.Keys.Function.IntruderZone.State.S08);
                _MapStateBit.Add(1 << ((int)State.S09 - 1), Localization.Keys.Function.IntruderZone.State.S09);
                _MapStateBit.Add(1 << ((int)State.S10 - 1), Localization.Keys.Function.IntruderZone.State.S10);
                _MapStateBit.Add(1 << ((int)State.S11 - 1), Localization.Keys.Function.IntruderZone.State.S11);
                _MapStateBit.Add(1 << ((int)State.S12 - 1), Localization.Keys.Function.IntruderZone.State.S12);
                _MapStateBit.Add(1 << ((int)State.S13 - 1), Localization.Keys.Function.IntruderZone.State.S13);
                _MapStateBit.Add(1 << ((int)State.S14 - 1), Localization.Keys.Function.IntruderZone.State.S14);
                _MapStateBit.Add(1 << ((int)State.S15 - 1), Localization.Keys.Function.IntruderZone.State.S15);
                _MapStateBit.Add(1 << ((int)State.S16 - 1), Localization.Keys.Function.IntruderZone.State.S16);
                _MapStateBit.Add(1 << ((int)State.S17 - 1), Localization.Keys.Function.IntruderZone.State.S17);
                _MapStateBit.Add(1 << ((int)State.S18 - 1), Localization.Keys.Function.IntruderZone.State.S18);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Armed, Localization.Keys.Function.IntruderZone.Flag.Armed.Localize());
                _MapFlag.Add((int)FlagEnum.Alarm, Localization.Keys.Function.IntruderZone.Flag.Alarm.Localize());
                _MapFlag.Add((int)FlagEnum.Siren, Localization.Keys.Function.IntruderZone.Flag.Siren.Localize());
                _MapFlag.Add((int)FlagEnum.Ack, Localization.Keys.Function.IntruderZone.Flag.Ack.Localize());
                _MapFlag.Add((int)FlagEnum.Disabled, Localization.Keys.Function.IntruderZone.Flag.Disabled.Localize());
                _MapFlag.Add((int)FlagEnum.TimerArming, Localization.Keys.Function.IntruderZone.Flag.TimerArming.Localize());
                _MapFlag.Add((int)FlagEnum.TimerDisarming, Localization.Keys.Function.IntruderZone.Flag.TimerDisarming.Localize());
                _MapFlag.Add((int)FlagEnum.TimerSiren, Localization.Keys.Function.IntruderZone.Flag.TimerSiren.Localize());
                _MapFlag.Add((int)FlagEnum.TimerReset, Localization.Keys.Function.IntruderZone.Flag.TimerReset.Localize());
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

        // Returns the lamp map (lamp state -> label key)
        public static IDictionary<int, string> GetMapStateLamp()
        {
            if (_MapStateLamp == null)
            {
                _MapStateLamp = new Dictionary<int, string>();
                _MapStateLamp.Add((int)LampEnum.L01_Off, Localization.Keys.Function.IntruderZone.Lamp.L01_Off);
                _MapStateLamp.Add((int)LampEnum.L02_Armed, Localization.Keys.Function.IntruderZone.Lamp.L02_Armed);
                _MapStateLamp.Add((int)LampEnum.L03_Disarming, Localization.Keys.Function.IntruderZone.Lamp.L03_Disarming);
                _MapStateLamp.Add((int)LampEnum.L04_Alarm, Localization.Keys.Function.IntruderZone.Lamp.L04_Alarm);
                _MapStateLamp.Add((int)LampEnum.L05_Arming, Localization.Keys.Function.IntruderZone.Lamp.L05_Arming);
            }

            return _MapStateLamp;
        }

        // Returns the label of a lamp state; an unknown state gives its number
        public static string GetLampStateEString(int lamp)
        {
            IDictionary<int, string> map = GetMapStateLamp();
            return map.ContainsKey(lamp) ? map[lamp] : lamp.ToString();
        }

        // Default link of a push button: a click acknowledges the alarm
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.Ack);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: the switch arms the zone while on
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.Arming);
            def.Falling = new ActionInt((int)Action.Disarming);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.Arming);
            def.Falling = new ActionInt((int)Action.Disarming);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on in the armed states
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01, 0));
            re.Add(new FeedbackItem((int)State.S02, 0));
            re.Add(new FeedbackItem((int)State.S03, 0));
            re.Add(new FeedbackItem((int)State.S04, 0));
            re.Add(new FeedbackItem((int)State.S05, 0));
            re.Add(new FeedbackItem((int)State.S06, 0));
            re.Add(new FeedbackItem((int)State.S07, 0));
            re.Add(new FeedbackItem((int)State.S08, 0));
            re.Add(new FeedbackItem((int)State.S09, 0));
            re.Add(new FeedbackItem((int)State.S10, 0));
            re.Add(new FeedbackItem((int)State.S11, 0));
            re.Add(new FeedbackItem((int)State.S12, 0));
            re.Add(new FeedbackItem((int)State.S13, 0));
            re.Add(new FeedbackItem((int)State.S14, 0));
            re.Add(new FeedbackItem((int)State.S15, 0));
            re.Add(new FeedbackItem((int)State.S16, 0));
            re.Add(new FeedbackItem((int)State.S17, 0));
            re.Add(new FeedbackItem((int)State.S18, 0));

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
