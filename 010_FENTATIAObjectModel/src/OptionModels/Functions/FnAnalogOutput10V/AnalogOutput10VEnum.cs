using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V
{
    /// <summary>
    /// Labels and default bindings of the 0-10 V analog output. The integer keys of the maps are the
    /// values of the enums below. The output is the forced value while forced, the value frozen at the
    /// disable while disabled, else the input limited to the configured range.
    /// </summary>
    public static class AnalogOutput10VEnum
    {
        // Actions of the function; the value is the action id sent to the controller. The first two
        // carry the value as their argument.
        public enum Action
        {
            None = 0,
            SetActivateForce = 1,
            SetForce = 2,
            ForceWithTimeoutToggle = 3,
            DisableOn = 4,
            DisableOff = 5,
            DisableWithTimeoutToggle = 6,
            PeriodicUpdateToggle = 7,
        }

        // States of the function, as the controller reports them
        public enum Status
        {
            Running = 1,
            ValueForce = 2,
            ValueDisable = 3,
        }

        // Bits of the status flags (bits 6 and 7: the input was limited to the range)
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            IsRunning = 0x1,
            IsForced = 0x2,
            IsDisabled = 0x4,
            TimerIsDisabled = 0x8,
            WriteError = 0x10,
            InputNull = 0x20,
            OutOfRangeOver = 0x40,
            OutOfRangeUnder = 0x80,
            InputNotValid = 0x100,
        }

        // Bits of the Flags setting (the function manager writes these two; with the first the output
        // needs no input link)
        [Flags]
        public enum ConfigFlagsEnum
        {
            None = 0,
            FlagWriteByCommandsOnly = 0x01,
            FlagIgnoreSignalFeedback = 0x04,
        }

        // Values of the DisableMode setting: what the disable blocks
        public enum DisableModeEnum
        {
            Val0_DisableInput = 0,
            Val1_DisableCalendar = 1,
            Val2_DisableInputCalendar = 2,
        }

        private static IDictionary<int, string> _MapDisableMode;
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
                _MapAction.Add((int)Action.SetActivateForce, Localization.Keys.Function.AnalogOutput10V.Action.SetActivateForce);
                _MapAction.Add((int)Action.SetForce, Localization.Keys.Function.AnalogOutput10V.Action.SetForce);
                _MapAction.Add((int)Action.ForceWithTimeoutToggle, Localization.Keys.Function.AnalogOutput10V.Action.ForceWithTimeoutToggle);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.AnalogOutput10V.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.AnalogOutput10V.Action.DisableOff);
                _MapAction.Add((int)Action.DisableWithTimeoutToggle, Localization.Keys.Function.AnalogOutput10V.Action.DisableWithTimeoutToggle);
                _MapAction.Add((int)Action.PeriodicUpdateToggle, Localization.Keys.Function.AnalogOutput10V.Action.PeriodicUpdateToggle);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "SetActivateForce|{\"val\": <value>}",
                "SetForce|{\"val\": <value>}",
                "ForceToggle",
                "DisableOn",
                "DisableOff",
                "DisableToggleTimeout",
                "RefreshToggle",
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
                _MapState.Add((int)Status.Running, Localization.Keys.Function.AnalogOutput10V.State.Running);
                _MapState.Add((int)Status.ValueForce, Localization.Keys.Function.AnalogOutput10V.State.Forced);
                _MapState.Add((int)Status.ValueDisable, Localization.Keys.Function.AnalogOutput10V.State.Disabled);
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
                _MapFlag.Add((int)FlagEnum.IsRunning, Localization.Keys.Function.AnalogOutput10V.Flag.IsRunning.Localize());
                _MapFlag.Add((int)FlagEnum.IsForced, Localization.Keys.Function.AnalogOutput10V.Flag.IsForced.Localize());
                _MapFlag.Add((int)FlagEnum.IsDisabled, Localization.Keys.Function.AnalogOutput10V.Flag.IsDisabled.Localize());
                _MapFlag.Add((int)FlagEnum.TimerIsDisabled, Localization.Keys.Function.AnalogOutput10V.Flag.TimerIsDisabled.Localize());
                _MapFlag.Add((int)FlagEnum.WriteError, Localization.Keys.Function.AnalogOutput10V.Flag.WriteError.Localize());
                _MapFlag.Add((int)FlagEnum.InputNull, Localization.Keys.Function.AnalogOutput10V.Flag.InputNull.Localize());
                _MapFlag.Add((int)FlagEnum.OutOfRangeOver, Localization.Keys.Function.AnalogOutput10V.Flag.OutOfRangeOver.Localize());
                _MapFlag.Add((int)FlagEnum.OutOfRangeUnder, Localization.Keys.Function.AnalogOutput10V.Flag.OutOfRangeUnder.Localize());
                _MapFlag.Add((int)FlagEnum.InputNotValid, Localization.Keys.Function.AnalogOutput10V.Flag.InputNotValid.Localize());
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

        // Returns the disable mode map (DisableMode value -> label key)
        public static IDictionary<int, string> GetMapDisableMode()
        {
            if (_MapDisableMode == null)
            {
                _MapDisableMode = new Dictionary<int, string>();
                _MapDisableMode.Add((int)DisableModeEnum.Val0_DisableInput, Localization.Keys.Function.AnalogOutput10V.DisableMode.Val0_DisableInput);
                _MapDisableMode.Add((int)DisableModeEnum.Val1_DisableCalendar, Localization.Keys.Function.AnalogOutput10V.DisableMode.Val1_DisableCalendar);
                _MapDisableMode.Add((int)DisableModeEnum.Val2_DisableInputCalendar, Localization.Keys.Function.AnalogOutput10V.DisableMode.Val2_DisableInputCalendar);
            }

            return _MapDisableMode;
        }

        // Returns the state bit map that the custom signal reads
        public static IDictionary<int, string> GetStateList()
        {
            return GetMapStateBit();
        }

        // Default link of a push button: a click toggles the forcing
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionWithArgument((int)Action.None, 0);
            def.Click = new ActionWithArgument((int)Action.ForceWithTimeoutToggle, 0);
            def.Long = new ActionWithArgument((int)Action.None, 0);
            def.VeryLong = new ActionWithArgument((int)Action.None, 0);

            return def;
        }

        // Default link of a switch: the switch disables the output while on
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

        // Default feedbacks: on while forced
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)Status.Running, 0));
            re.Add(new FeedbackItem((int)Status.ValueForce, 1));
            re.Add(new FeedbackItem((int)Status.ValueDisable, 0));

            return re;
        }
    }
}
