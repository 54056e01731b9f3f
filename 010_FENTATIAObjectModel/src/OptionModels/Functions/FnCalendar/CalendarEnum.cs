using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar
{
    /// <summary>
    /// Labels of the calendar. The integer keys of the maps are the values of the enums below; the
    /// output follows the level of the calendar's events (0 off, 1 on), a forced off wins over a
    /// forced on, which wins over the calendar.
    /// </summary>
    public static class CalendarEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            DisableOn = 1,
            DisableOff = 2,
            DisableToggle = 3,
            DisableOnTimeout = 4,
            DisableWithTimeoutToggle = 5,
            ForceOnToggle = 6,
            ForceOffToggle = 7,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
            S03_ForcedOff = 3,
            S04_ForcedOn = 4,
            S05_Disabled = 5,
            S06_DisabledTimeout = 6,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            On = 0x1,
            Disable = 0x2,
            DisableTimer = 0x4,
            ForceOn = 0x8,
            ForceOff = 0x10,
        }

        // Levels an event of the local calendar sets
        public enum Level
        {
            Off = 0,
            On = 1,
        }

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapStateBit;
        private static IDictionary<int, string> _MapFlag;
        private static IDictionary<int, string> _MapLevel;

        // Returns the action map (action id -> label key); None has an empty label
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.Calendar.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.Calendar.Action.DisableOff);
                _MapAction.Add((int)Action.DisableToggle, Localization.Keys.Function.Calendar.Action.DisableToggle);
                _MapAction.Add((int)Action.DisableOnTimeout, Localization.Keys.Function.Calendar.Action.DisableOnTimeout);
                _MapAction.Add((int)Action.DisableWithTimeoutToggle, Localization.Keys.Function.Calendar.Action.DisableWithTimeoutToggle);
                _MapAction.Add((int)Action.ForceOnToggle, Localization.Keys.Function.Calendar.Action.ForceOnToggle);
                _MapAction.Add((int)Action.ForceOffToggle, Localization.Keys.Function.Calendar.Action.ForceOffToggle);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "DisableOn",
                "DisableOff",
                "DisableToggle",
                "DisableOnTimeout",
                "DisableToggleTimeout",
                "ForceOnToggle",
                "ForceOffToggle",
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

            IDictionary<int, string> map = GetMapAction();
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Calendar.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.Calendar.State.S02_On);
                _MapState.Add((int)State.S03_ForcedOff, Localization.Keys.Function.Calendar.State.S03_ForcedOff);
                _MapState.Add((int)State.S04_ForcedOn, Localization.Keys.Function.Calendar.State.S04_ForcedOn);
                _MapState.Add((int)State.S05_Disabled, Localization.Keys.Function.Calendar.State.S05_Disabled);
                _MapState.Add((int)State.S06_DisabledTimeout, Localization.Keys.Function.Calendar.State.S06_DisabledTimeout);
            }

            return _MapState;
        }

        // Returns the label of a state; an unknown state gives its number
        public static string GetStateString(int state)
        {
            IDictionary<int, string> map = GetMapState();
            return map.ContainsKey(state) ? map[state] : state.ToString();
        }

        // Same labels as GetMapState, keyed by the state bit (1 << (state - 1))
        public static IDictionary<int, string> GetMapStateBit()
        {
            if (_MapStateBit == null)
            {
                _MapStateBit = new Dictionary<int, string>();
                foreach (var item in GetMapState())
                {
                    _MapStateBit.Add(1 << (item.Key - 1), item.Value);
                }
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.On, Localization.Keys.Function.Calendar.Flag.On.Localize());
                _MapFlag.Add((int)FlagEnum.Disable, Localization.Keys.Function.Calendar.Flag.Disable.Localize());
                _MapFlag.Add((int)FlagEnum.DisableTimer, Localization.Keys.Function.Calendar.Flag.DisableTimer.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn, Localization.Keys.Function.Calendar.Flag.ForceOn.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff, Localization.Keys.Function.Calendar.Flag.ForceOff.Localize());
            }

            return _MapFlag;
        }

        // Returns the text of a single flag; any other value gives its number
        public static string GetFlagString(int flag)
        {
            IDictionary<int, string> map = GetMapFlag();
            return map.ContainsKey(flag) ? map[flag] : flag.ToString();
        }

        public static string GetFlagString(FlagEnum flag)
        {
            return GetFlagString((int)flag);
        }

        // Returns the levels an event of a level calendar can set (level -> label key)
        public static IDictionary<int, string> GetCalendarLevelActionList()
        {
            if (_MapLevel == null)
            {
                _MapLevel = new Dictionary<int, string>();
                _MapLevel.Add((int)Level.Off, Localization.Keys.Function.Calendar.Level.Off);
                _MapLevel.Add((int)Level.On, Localization.Keys.Function.Calendar.Level.On);
            }

            return _MapLevel;
        }
    }
}
