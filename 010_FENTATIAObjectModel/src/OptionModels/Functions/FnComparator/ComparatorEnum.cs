using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnComparator
{
    /// <summary>
    /// Labels and default bindings of the comparator. The Action values are the comparison modes the action request sets; the upper-case names are the same modes under the names of the live view, plus its two resets.
    /// </summary>
    public static class ComparatorEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            AboveHighThreashold = 1,
            AboveHystLowTh = 2,
            BelowLowThreashold = 3,
            BelowHystHighTh = 4,
            Inside = 5,
            Outside = 6,
            Disable = 7,
            DISABLE = AboveHighThreashold,
            RESET_LOW = AboveHystLowTh,
            RESET_HIGH = BelowLowThreashold,
            SET_RESET = BelowHystHighTh,
            SET_MID = Inside,
            SET_VALUE = Outside,
            IGNORE = Disable,
            RESET = 8,
            FORCE_RESET = 9,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
            S03_DelayOn = 3,
            S04_DelayOff = 4,
            S05_Disabled = 5,
            S06_InputInvalid = 6,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Off = 0x01,
            B01_On = 0x02,
            B02_DelayOn = 0x04,
            B03_DelayOff = 0x08,
            B04_Disabled = 0x10,
            B05_InputInvalid = 0x20,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Output = 0x1,
            DelayOnRunning = 0x2,
            DelayOffRunning = 0x4,
            InputInvalid = 0x80,
            // The names the main panel's status icons read: the same bits, and the stop, disable
            // and external states this flag word does not carry (they stay clear).
            OnRun = Output,
            DelayOn = DelayOnRunning,
            DelayOff = DelayOffRunning,
            Invalid = InputInvalid,
            OffStop = 0x10,
            Disable = 0x20,
            External = 0x40,
        }

        // Bits of the ConfigFlags option
        [Flags]
        public enum ConfigFlagEnum
        {
            None = 0,
            /// <summary>
            /// The references come from the linked comparator (LocalComparator), not from the
            /// action's values; RefExt is the same bit.
            /// </summary>
            External = 0x01,
            RefExt = External,
        }

        // Values of the signal mode options (input, high and low reference)
        public enum InputModeEnum
        {
            M00_Value = 0,
            M01_ValueOrDefault = 1,
        }

        private static IDictionary<int, string> _MapInputMode;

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
                _MapAction.Add((int)Action.AboveHighThreashold, Localization.Keys.Function.Comparator.Action.AboveHighThreashold);
                _MapAction.Add((int)Action.AboveHystLowTh, Localization.Keys.Function.Comparator.Action.AboveHystLowTh);
                _MapAction.Add((int)Action.BelowLowThreashold, Localization.Keys.Function.Comparator.Action.BelowLowThreashold);
                _MapAction.Add((int)Action.BelowHystHighTh, Localization.Keys.Function.Comparator.Action.BelowHystHighTh);
                _MapAction.Add((int)Action.Inside, Localization.Keys.Function.Comparator.Action.Inside);
                _MapAction.Add((int)Action.Outside, Localization.Keys.Function.Comparator.Action.Outside);
                _MapAction.Add((int)Action.Disable, Localization.Keys.Function.Comparator.Action.Disable);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "AboveHigh",
                "AboveHystLow",
                "BelowLow",
                "BelowHystHigh",
                "Inside",
                "Outside",
                "Disable",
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
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Comparator.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.Comparator.State.S02_On);
                _MapState.Add((int)State.S03_DelayOn, Localization.Keys.Function.Comparator.State.S03_DelayOn);
                _MapState.Add((int)State.S04_DelayOff, Localization.Keys.Function.Comparator.State.S04_DelayOff);
                _MapState.Add((int)State.S05_Disabled, Localization.Keys.Function.Comparator.State.S05_Disabled);
                _MapState.Add((int)State.S06_InputInvalid, Localization.Keys.Function.Comparator.State.S06_InputInvalid);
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
                _MapStateBit.Add(1 << ((int)State.S01_Off - 1), Localization.Keys.Function.Comparator.State.S01_Off);
                _MapStateBit.Add(1 << ((int)State.S02_On - 1), Localization.Keys.Function.Comparator.State.S02_On);
                _MapStateBit.Add(1 << ((int)State.S03_DelayOn - 1), Localization.Keys.Function.Comparator.State.S03_DelayOn);
                _MapStateBit.Add(1 << ((int)State.S04_DelayOff - 1), Localization.Keys.Function.Comparator.State.S04_DelayOff);
                _MapStateBit.Add(1 << ((int)State.S05_Disabled - 1), Localization.Keys.Function.Comparator.State.S05_Disabled);
                _MapStateBit.Add(1 << ((int)State.S06_InputInvalid - 1), Localization.Keys.Function.Comparator.State.S06_InputInvalid);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Output, Localization.Keys.Function.Comparator.Flag.Output.Localize());
                _MapFlag.Add((int)FlagEnum.DelayOnRunning, Localization.Keys.Function.Comparator.Flag.DelayOnRunning.Localize());
                _MapFlag.Add((int)FlagEnum.DelayOffRunning, Localization.Keys.Function.Comparator.Flag.DelayOffRunning.Localize());
                _MapFlag.Add((int)FlagEnum.InputInvalid, Localization.Keys.Function.Comparator.Flag.InputInvalid.Localize());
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

        // Returns the signal mode map (mode -> label key)
        public static IDictionary<int, string> GetMapInputMode()
        {
            if (_MapInputMode == null)
            {
                _MapInputMode = new Dictionary<int, string>();
                _MapInputMode.Add((int)InputModeEnum.M00_Value, Localization.Keys.Function.Comparator.InputMode.M00_Value);
                _MapInputMode.Add((int)InputModeEnum.M01_ValueOrDefault, Localization.Keys.Function.Comparator.InputMode.M01_ValueOrDefault);
            }

            return _MapInputMode;
        }

        // Returns the state bit map that the custom signal reads
        public static IDictionary<int, string> GetStateList()
        {
            return GetMapStateBit();
        }

        // Default link of a push button: a click disables the comparison
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.Disable);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: the switch enables the inside comparison while on
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.Inside);
            def.Falling = new ActionInt((int)Action.Disable);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.Inside);
            def.Falling = new ActionInt((int)Action.Disable);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while the output is on
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Off, 0));
            re.Add(new FeedbackItem((int)State.S02_On, 1));
            re.Add(new FeedbackItem((int)State.S03_DelayOn, 0));
            re.Add(new FeedbackItem((int)State.S04_DelayOff, 1));
            re.Add(new FeedbackItem((int)State.S05_Disabled, 0));
            re.Add(new FeedbackItem((int)State.S06_InputInvalid, 0));

            return re;
        }
    }
}
