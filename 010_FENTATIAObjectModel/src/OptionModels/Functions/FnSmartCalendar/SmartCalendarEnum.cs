using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar
{
    /// <summary>
    /// Labels of the smart calendar. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class SmartCalendarEnum
    {
        // Actions of the function; the value is the action id sent to the controller, in the
        // order of the astronomical clock's disable actions
        public enum Action
        {
            None = 0,
            DisableOn = 1,
            DisableOnTimeout = 2,
            DisableOff = 3,
            ToggleDisable = 4,
            ToggleDisableWithTimeout = 5,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Running = 1,
            S02_Disabled = 2,
            S03_DisabledTimeout = 3,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Running = 0x01,
            B01_Disabled = 0x02,
            B02_DisabledTimeout = 0x04,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Running = 0x1,
            Disable = 0x2,
            DisableTimer = 0x4,
        }

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapStateBit;
        private static IDictionary<int, string> _MapFlag;

        // Returns the action map (action id -> label key); None has an empty label
        public static IDictionary<int, string> GetActionList()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.SmartCalendar.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOnTimeout, Localization.Keys.Function.SmartCalendar.Action.DisableOnTimeout);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.SmartCalendar.Action.DisableOff);
                _MapAction.Add((int)Action.ToggleDisable, Localization.Keys.Function.SmartCalendar.Action.ToggleDisable);
                _MapAction.Add((int)Action.ToggleDisableWithTimeout, Localization.Keys.Function.SmartCalendar.Action.ToggleDisableWithTimeout);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "DisableOn",
                "DisableOnTimeout",
                "DisableOff",
                "ToggleDisable",
                "DisableToggleTimeout",
            };
        }

        // Returns the label of an action; the action of a command, when given, takes precedence over act
        public static string GetActionTxt(int act = 0, BaseAction cmd = null)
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

            IDictionary<int, string> map = GetActionList();
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Running, Localization.Keys.Function.SmartCalendar.State.S01_Running);
                _MapState.Add((int)State.S02_Disabled, Localization.Keys.Function.SmartCalendar.State.S02_Disabled);
                _MapState.Add((int)State.S03_DisabledTimeout, Localization.Keys.Function.SmartCalendar.State.S03_DisabledTimeout);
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
                _MapStateBit.Add(1 << ((int)State.S01_Running - 1), Localization.Keys.Function.SmartCalendar.State.S01_Running);
                _MapStateBit.Add(1 << ((int)State.S02_Disabled - 1), Localization.Keys.Function.SmartCalendar.State.S02_Disabled);
                _MapStateBit.Add(1 << ((int)State.S03_DisabledTimeout - 1), Localization.Keys.Function.SmartCalendar.State.S03_DisabledTimeout);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.SmartCalendar.Tooltip.StatusRunning.Localize());
                _MapFlag.Add((int)FlagEnum.Disable, Localization.Keys.Function.SmartCalendar.Tooltip.StatusDisable.Localize());
                _MapFlag.Add((int)FlagEnum.DisableTimer, Localization.Keys.Function.SmartCalendar.Tooltip.StatusDisableTimeout.Localize());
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

        // Returns the state bit map that the custom signal reads
        public static IDictionary<int, string> GetStateList()
        {
            return GetMapStateBit();
        }

    }
}
