using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    /// <summary>
    /// Labels and default bindings of the switch. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class SwitchEnum
    {
        // Actions of the function; the value is the action id sent to the controller (1..16): the
        // output, force on, force off and disable, each in the order of the first generation's
        // enums (on, on with timeout, off, toggle, toggle with timeout; a force on, off, toggle)
        public enum Action
        {
            None = 0,
            TurnOn = 1,
            TurnOnWithTimeout = 2,
            TurnOff = 3,
            Toggle = 4,
            ToggleWithTimeout = 5,
            ForceOnOn = 6,
            ForceOnOff = 7,
            ForceOnToggle = 8,
            ForceOffOn = 9,
            ForceOffOff = 10,
            ForceOffToggle = 11,
            DisableOn = 12,
            DisableOnTimeout = 13,
            DisableOff = 14,
            DisableOnToggle = 15,
            DisableOnToggleTimeout = 16,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
            S03_OnTimeout = 3,
            S04_ForcedOff = 4,
            S05_ForcedOn = 5,
            S06_Disabled = 6,
            S07_DisabledTimeout = 7,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Off = 0x01,
            B01_On = 0x02,
            B02_OnTimeout = 0x04,
            B03_ForcedOff = 0x08,
            B04_ForcedOn = 0x10,
            B05_Disabled = 0x20,
            B06_DisabledTimeout = 0x40,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Switch = 0x1,
            ForceOn = 0x2,
            ForceOff = 0x4,
            Disable = 0x8,
            DisableTimer = 0x10,
            EnergySave = 0x20,
        }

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
                _MapAction.Add((int)Action.TurnOn, Localization.Keys.Function.Switch.Action.TurnOn);
                _MapAction.Add((int)Action.TurnOnWithTimeout, Localization.Keys.Function.Switch.Action.TurnOnWithTimeout);
                _MapAction.Add((int)Action.TurnOff, Localization.Keys.Function.Switch.Action.TurnOff);
                _MapAction.Add((int)Action.Toggle, Localization.Keys.Function.Switch.Action.Toggle);
                _MapAction.Add((int)Action.ToggleWithTimeout, Localization.Keys.Function.Switch.Action.ToggleWithTimeout);
                _MapAction.Add((int)Action.ForceOnOn, Localization.Keys.Function.Switch.Action.ForceOnOn);
                _MapAction.Add((int)Action.ForceOnOff, Localization.Keys.Function.Switch.Action.ForceOnOff);
                _MapAction.Add((int)Action.ForceOnToggle, Localization.Keys.Function.Switch.Action.ForceOnToggle);
                _MapAction.Add((int)Action.ForceOffOn, Localization.Keys.Function.Switch.Action.ForceOffOn);
                _MapAction.Add((int)Action.ForceOffOff, Localization.Keys.Function.Switch.Action.ForceOffOff);
                _MapAction.Add((int)Action.ForceOffToggle, Localization.Keys.Function.Switch.Action.ForceOffToggle);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.Switch.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOnTimeout, Localization.Keys.Function.Switch.Action.DisableOnTimeout);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.Switch.Action.DisableOff);
                _MapAction.Add((int)Action.DisableOnToggle, Localization.Keys.Function.Switch.Action.DisableOnToggle);
                _MapAction.Add((int)Action.DisableOnToggleTimeout, Localization.Keys.Function.Switch.Action.DisableOnToggleTimeout);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "On",
                "OnTimeout",
                "Off",
                "OnOffToggle",
                "OnOffToggleTimeout",
                "ForceOnOn",
                "ForceOnOff",
                "ForceOnToggle",
                "ForceOffOn",
                "ForceOffOff",
                "ForceOffToggle",
                "DisableOn",
                "DisableOnTimeout",
                "DisableOff",
                "DisableOnOffToggle",
                "DisableOnOffToggleTimeout",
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
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Switch.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.Switch.State.S02_On);
                _MapState.Add((int)State.S03_OnTimeout, Localization.Keys.Function.Switch.State.S03_OnTimeout);
                _MapState.Add((int)State.S04_ForcedOff, Localization.Keys.Function.Switch.State.S04_ForcedOff);
                _MapState.Add((int)State.S05_ForcedOn, Localization.Keys.Function.Switch.State.S05_ForcedOn);
                _MapState.Add((int)State.S06_Disabled, Localization.Keys.Function.Switch.State.S06_Disabled);
                _MapState.Add((int)State.S07_DisabledTimeout, Localization.Keys.Function.Switch.State.S07_DisabledTimeout);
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
                _MapStateBit.Add(1 << ((int)State.S01_Off - 1), Localization.Keys.Function.Switch.State.S01_Off);
                _MapStateBit.Add(1 << ((int)State.S02_On - 1), Localization.Keys.Function.Switch.State.S02_On);
                _MapStateBit.Add(1 << ((int)State.S03_OnTimeout - 1), Localization.Keys.Function.Switch.State.S03_OnTimeout);
                _MapStateBit.Add(1 << ((int)State.S04_ForcedOff - 1), Localization.Keys.Function.Switch.State.S04_ForcedOff);
                _MapStateBit.Add(1 << ((int)State.S05_ForcedOn - 1), Localization.Keys.Function.Switch.State.S05_ForcedOn);
                _MapStateBit.Add(1 << ((int)State.S06_Disabled - 1), Localization.Keys.Function.Switch.State.S06_Disabled);
                _MapStateBit.Add(1 << ((int)State.S07_DisabledTimeout - 1), Localization.Keys.Function.Switch.State.S07_DisabledTimeout);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Switch, Localization.Keys.Function.Switch.Flag.Switch.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn, Localization.Keys.Function.Switch.Flag.ForceOn.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff, Localization.Keys.Function.Switch.Flag.ForceOff.Localize());
                _MapFlag.Add((int)FlagEnum.Disable, Localization.Keys.Function.Switch.Flag.Disable.Localize());
                _MapFlag.Add((int)FlagEnum.DisableTimer, Localization.Keys.Function.Switch.Flag.DisableTimer.Localize());
                _MapFlag.Add((int)FlagEnum.EnergySave, Localization.Keys.Function.Switch.Flag.EnergySave.Localize());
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

        // Default link of a push button: a click toggles the switch
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.Toggle);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: the output follows the switch
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.TurnOn);
            def.Falling = new ActionInt((int)Action.TurnOff);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.TurnOn);
            def.Falling = new ActionInt((int)Action.TurnOff);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on in the on states
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Off, 0));
            re.Add(new FeedbackItem((int)State.S02_On, 1));
            re.Add(new FeedbackItem((int)State.S03_OnTimeout, 1));
            re.Add(new FeedbackItem((int)State.S04_ForcedOff, 0));
            re.Add(new FeedbackItem((int)State.S05_ForcedOn, 1));
            re.Add(new FeedbackItem((int)State.S06_Disabled, 0));
            re.Add(new FeedbackItem((int)State.S07_DisabledTimeout, 0));

            return re;
        }
    }
}
