using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSequence
{
    /// <summary>
    /// Labels and default bindings of the sequence. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class SequenceEnum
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
            NextStep = 6,
            PreviousStep = 7,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Stopped = 1,
            S02_Running = 2,
            S03_Paused = 3,
            S04_WaitingStep = 4,
            S05_Recycle = 5,
            S06_Disabled = 6,
            S07_DisabledTimeout = 7,
            S08_End = 8,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Stopped = 0x01,
            B01_Running = 0x02,
            B02_Paused = 0x04,
            B03_WaitingStep = 0x08,
            B04_Recycle = 0x10,
            B05_Disabled = 0x20,
            B06_DisabledTimeout = 0x40,
            B07_End = 0x80,
            EndOfStepIsSet = 0x100,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Running = 0x1,
            Paused = 0x2,
            Recycle = 0x4,
            Disabled = 0x8,
            // The names the main panel's status icons read: the same bits, and the off, delay and
            // disable-timer states this flag word does not carry (they stay clear).
            On = Running,
            Pause = Paused,
            Disable = Disabled,
            Off = 0x10000,
            Delay = 0x20000,
            DisableTimer = 0x40000,
        }

        // Values of the NewStartWorkMode option: what a start does while the sequence runs (the
        // controller takes any value other than 2 and 3 as 1)
        public enum NewStartWorkModeEnum
        {
            Ignore = 1,
            FromFirstStep = 2,
            FromCurrentStep = 3,
        }

        private static IDictionary<int, string> _MapNewStartWorkMode;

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
                _MapAction.Add((int)Action.Start, Localization.Keys.Function.Sequence.Action.Start);
                _MapAction.Add((int)Action.Stop, Localization.Keys.Function.Sequence.Action.Stop);
                _MapAction.Add((int)Action.StartStop, Localization.Keys.Function.Sequence.Action.StartStop);
                _MapAction.Add((int)Action.Pause, Localization.Keys.Function.Sequence.Action.Pause);
                _MapAction.Add((int)Action.Restore, Localization.Keys.Function.Sequence.Action.Restore);
                _MapAction.Add((int)Action.NextStep, Localization.Keys.Function.Sequence.Action.NextStep);
                _MapAction.Add((int)Action.PreviousStep, Localization.Keys.Function.Sequence.Action.PreviousStep);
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
                "NextStep",
                "PreviousStep",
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
                _MapState.Add((int)State.S01_Stopped, Localization.Keys.Function.Sequence.State.S01_Stopped);
                _MapState.Add((int)State.S02_Running, Localization.Keys.Function.Sequence.State.S02_Running);
                _MapState.Add((int)State.S03_Paused, Localization.Keys.Function.Sequence.State.S03_Paused);
                _MapState.Add((int)State.S04_WaitingStep, Localization.Keys.Function.Sequence.State.S04_WaitingStep);
                _MapState.Add((int)State.S05_Recycle, Localization.Keys.Function.Sequence.State.S05_Recycle);
                _MapState.Add((int)State.S06_Disabled, Localization.Keys.Function.Sequence.State.S06_Disabled);
                _MapState.Add((int)State.S07_DisabledTimeout, Localization.Keys.Function.Sequence.State.S07_DisabledTimeout);
                _MapState.Add((int)State.S08_End, Localization.Keys.Function.Sequence.State.S08_End);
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
                _MapStateBit.Add(1 << ((int)State.S01_Stopped - 1), Localization.Keys.Function.Sequence.State.S01_Stopped);
                _MapStateBit.Add(1 << ((int)State.S02_Running - 1), Localization.Keys.Function.Sequence.State.S02_Running);
                _MapStateBit.Add(1 << ((int)State.S03_Paused - 1), Localization.Keys.Function.Sequence.State.S03_Paused);
                _MapStateBit.Add(1 << ((int)State.S04_WaitingStep - 1), Localization.Keys.Function.Sequence.State.S04_WaitingStep);
                _MapStateBit.Add(1 << ((int)State.S05_Recycle - 1), Localization.Keys.Function.Sequence.State.S05_Recycle);
                _MapStateBit.Add(1 << ((int)State.S06_Disabled - 1), Localization.Keys.Function.Sequence.State.S06_Disabled);
                _MapStateBit.Add(1 << ((int)State.S07_DisabledTimeout - 1), Localization.Keys.Function.Sequence.State.S07_DisabledTimeout);
                _MapStateBit.Add(1 << ((int)State.S08_End - 1), Localization.Keys.Function.Sequence.State.S08_End);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.Sequence.Flag.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Paused, Localization.Keys.Function.Sequence.Flag.Paused.Localize());
                _MapFlag.Add((int)FlagEnum.Recycle, Localization.Keys.Function.Sequence.Flag.Recycle.Localize());
                _MapFlag.Add((int)FlagEnum.Disabled, Localization.Keys.Function.Sequence.Flag.Disabled.Localize());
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

        // Returns the start mode map (NewStartWorkMode option value -> label key)
        public static IDictionary<int, string> GetNewStartWorkModeList()
        {
            if (_MapNewStartWorkMode == null)
            {
                _MapNewStartWorkMode = new Dictionary<int, string>();
                _MapNewStartWorkMode.Add((int)NewStartWorkModeEnum.Ignore, Localization.Keys.Function.Sequence.NewStartWorkMode.Ignore);
                _MapNewStartWorkMode.Add((int)NewStartWorkModeEnum.FromFirstStep, Localization.Keys.Function.Sequence.NewStartWorkMode.FromFirstStep);
                _MapNewStartWorkMode.Add((int)NewStartWorkModeEnum.FromCurrentStep, Localization.Keys.Function.Sequence.NewStartWorkMode.FromCurrentStep);
            }

            return _MapNewStartWorkMode;
        }

        // Returns the state bit map that the custom signal reads
        public static IDictionary<int, string> GetStateList()
        {
            return GetMapStateBit();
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

        // Default link of a switch: the switch runs the sequence while on
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.Start);
            def.Falling = new ActionInt((int)Action.Stop);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            def.Rising = new ActionInt((int)Action.Start);
            def.Falling = new ActionInt((int)Action.Stop);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while the sequence runs
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Stopped, 0));
            re.Add(new FeedbackItem((int)State.S02_Running, 1));
            re.Add(new FeedbackItem((int)State.S03_Paused, 0));
            re.Add(new FeedbackItem((int)State.S04_WaitingStep, 1));
            re.Add(new FeedbackItem((int)State.S05_Recycle, 1));
            re.Add(new FeedbackItem((int)State.S06_Disabled, 0));
            re.Add(new FeedbackItem((int)State.S07_DisabledTimeout, 0));
            re.Add(new FeedbackItem((int)State.S08_End, 0));

            return re;
        }
    }
}
