using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounter
{
    /// <summary>
    /// Labels and default bindings of the counter. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class CounterEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            Set = 1,
            Add1_2_3 = 2,
            Sub1_2_3 = 3,
            Freeze = 4,
            Unfreeze = 5,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Running = 1,
            S02_Frozen = 2,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Running = 0x01,
            B01_Frozen = 0x02,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Running = 0x1,
            Frozen = 0x2,
            RollOver = 0x4,
        }

        // Values of the Mode option: the counter counts by commands, or in mode 2 also its input
        // (the manager, the project file and the signal visibility take the input in mode 2 only)
        public enum CounterModeEnum
        {
            Counter = 0,
            Adjustable = 2,
        }

        // The same values under the names of the live view: Manual is the adjustable mode
        public enum Mode
        {
            Counter = CounterModeEnum.Counter,
            Manual = CounterModeEnum.Adjustable,
        }

        private static IDictionary<int, string> _MapControlMode;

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
                _MapAction.Add((int)Action.Set, Localization.Keys.Function.Counter.Action.Set);
                _MapAction.Add((int)Action.Add1_2_3, Localization.Keys.Function.Counter.Action.Add1_2_3);
                _MapAction.Add((int)Action.Sub1_2_3, Localization.Keys.Function.Counter.Action.Sub1_2_3);
                _MapAction.Add((int)Action.Freeze, Localization.Keys.Function.Counter.Action.Freeze);
                _MapAction.Add((int)Action.Unfreeze, Localization.Keys.Function.Counter.Action.Unfreeze);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "SetValue|{\"val\": <value>}",
                "Increase|{\"val\": <value>}",
                "Decrease|{\"val\": <value>}",
                "Freeze",
                "Unfreeze",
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
                _MapState.Add((int)State.S01_Running, Localization.Keys.Function.Counter.State.S01_Running);
                _MapState.Add((int)State.S02_Frozen, Localization.Keys.Function.Counter.State.S02_Frozen);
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
                _MapStateBit.Add(1 << ((int)State.S01_Running - 1), Localization.Keys.Function.Counter.State.S01_Running);
                _MapStateBit.Add(1 << ((int)State.S02_Frozen - 1), Localization.Keys.Function.Counter.State.S02_Frozen);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.Counter.Flag.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Frozen, Localization.Keys.Function.Counter.Flag.Frozen.Localize());
                _MapFlag.Add((int)FlagEnum.RollOver, Localization.Keys.Function.Counter.Flag.RollOver.Localize());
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

        // Returns the mode map (Mode option value -> label key)
        public static IDictionary<int, string> GetMapControlMode()
        {
            if (_MapControlMode == null)
            {
                _MapControlMode = new Dictionary<int, string>();
                _MapControlMode.Add((int)CounterModeEnum.Counter, Localization.Keys.Function.Counter.Mode.Counter);
                _MapControlMode.Add((int)CounterModeEnum.Adjustable, Localization.Keys.Function.Counter.Mode.Adjustable);
            }

            return _MapControlMode;
        }

        // Default link of a push button: a click adds to the counter
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionWithArgument((int)Action.None, 0);
            def.Click = new ActionWithArgument((int)Action.Add1_2_3, 0);
            def.Long = new ActionWithArgument((int)Action.None, 0);
            def.VeryLong = new ActionWithArgument((int)Action.None, 0);

            return def;
        }

        // Default link of a switch: a rising edge adds to the counter
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionWithArgument((int)Action.Add1_2_3, 0);
            def.Falling = new ActionWithArgument((int)Action.None, 0);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionWithArgument((int)Action.Add1_2_3, 0);
            def.Falling = new ActionWithArgument((int)Action.None, 0);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while the counter runs
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Running, 1));
            re.Add(new FeedbackItem((int)State.S02_Frozen, 0));

            return re;
        }
    }
}
