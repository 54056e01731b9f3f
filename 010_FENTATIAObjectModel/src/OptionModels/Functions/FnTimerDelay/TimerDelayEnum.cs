using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay
{
    /// <summary>
    /// Labels and default bindings of the delay timer. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class TimerDelayEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            Start = 1,
            Stop = 2,
            StartStop = 3,
            Pause = 4,
            Restore = 5,
            PauseRestore = 6,
            SetOn = 7,
            SetOff = 8,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
            S03_DelayOn = 3,
            S04_DelayOff = 4,
            S05_PausedDelayOn = 5,
            S06_PausedDelayOff = 6,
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
            B04_PausedDelayOn = 0x10,
            B05_PausedDelayOff = 0x20,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            OnRun = 0x1,
            DelayOn = 0x2,
            DelayOff = 0x4,
            PauseDel_PC1_Off = 0x8,
            PauseDel_PC2_On = 0x10,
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
                _MapAction.Add((int)Action.Start, Localization.Keys.Function.Timer.Actions.Bit00Start);
                _MapAction.Add((int)Action.Stop, Localization.Keys.Function.Timer.Actions.Bit01Stop);
                _MapAction.Add((int)Action.StartStop, Localization.Keys.Function.Timer.Actions.Bit02ToggleStartStop);
                _MapAction.Add((int)Action.Pause, Localization.Keys.Function.Timer.Actions.Bit03Pause);
                _MapAction.Add((int)Action.Restore, Localization.Keys.Function.Timer.Actions.Bit04Restore);
                _MapAction.Add((int)Action.PauseRestore, Localization.Keys.Function.Timer.Actions.Bit05TogglePauseRestore);
                _MapAction.Add((int)Action.SetOn, Localization.Keys.Function.Timer.Actions.Bit06SetOutOn);
                _MapAction.Add((int)Action.SetOff, Localization.Keys.Function.Timer.Actions.Bit07SetOutOff);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "Start",
                "Stop",
                "ToggleStartStop",
                "Pause",
                "Restore",
                "TogglePauseRestore",
                "SetOn",
                "SetOff",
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
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Timer.Delay.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.Timer.Delay.State.S02_On);
                _MapState.Add((int)State.S03_DelayOn, Localization.Keys.Function.Timer.Delay.State.S03_DelayOn);
                _MapState.Add((int)State.S04_DelayOff, Localization.Keys.Function.Timer.Delay.State.S04_DelayOff);
                _MapState.Add((int)State.S05_PausedDelayOn, Localization.Keys.Function.Timer.Delay.State.S05_PausedDelayOn);
                _MapState.Add((int)State.S06_PausedDelayOff, Localization.Keys.Function.Timer.Delay.State.S06_PausedDelayOff);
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
                _MapStateBit.Add(1 << ((int)State.S01_Off - 1), Localization.Keys.Function.Timer.Delay.State.S01_Off);
                _MapStateBit.Add(1 << ((int)State.S02_On - 1), Localization.Keys.Function.Timer.Delay.State.S02_On);
                _MapStateBit.Add(1 << ((int)State.S03_DelayOn - 1), Localization.Keys.Function.Timer.Delay.State.S03_DelayOn);
                _MapStateBit.Add(1 << ((int)State.S04_DelayOff - 1), Localization.Keys.Function.Timer.Delay.State.S04_DelayOff);
                _MapStateBit.Add(1 << ((int)State.S05_PausedDelayOn - 1), Localization.Keys.Function.Timer.Delay.State.S05_PausedDelayOn);
                _MapStateBit.Add(1 << ((int)State.S06_PausedDelayOff - 1), Localization.Keys.Function.Timer.Delay.State.S06_PausedDelayOff);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.OnRun, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_On.Localize());
                _MapFlag.Add((int)FlagEnum.DelayOn, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_DelayOn.Localize());
                _MapFlag.Add((int)FlagEnum.DelayOff, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_DelayOff.Localize());
                _MapFlag.Add((int)FlagEnum.PauseDel_PC1_Off, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_PauseDelayOff.Localize());
                _MapFlag.Add((int)FlagEnum.PauseDel_PC2_On, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_PauseDelayOn.Localize());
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

        // Default link of a push button: a click toggles start/stop
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.StartStop);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: a rising edge starts the timer
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.Start);
            def.Falling = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.Start);
            def.Falling = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: the output is on while on or delaying the off
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Off, 0));
            re.Add(new FeedbackItem((int)State.S02_On, 1));
            re.Add(new FeedbackItem((int)State.S03_DelayOn, 0));
            re.Add(new FeedbackItem((int)State.S04_DelayOff, 1));
            re.Add(new FeedbackItem((int)State.S05_PausedDelayOn, 0));
            re.Add(new FeedbackItem((int)State.S06_PausedDelayOff, 1));

            return re;
        }
    }
}
