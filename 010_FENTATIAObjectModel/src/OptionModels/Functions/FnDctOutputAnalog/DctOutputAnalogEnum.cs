using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog
{
    /// <summary>
    /// Labels and default bindings of the analog output. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class DctOutputAnalogEnum
    {
        // Actions of the function; the value is the action id sent to the controller. The digital and
        // multistate outputs' detail panels send these ids too, so they follow those outputs' ids.
        public enum Action
        {
            None = 0,
            SetActivateForce = 1,
            SetForce = 2,
            ForceOn = 3,
            ForceOff = 4,
            ToggleForceControl = 5,
            DisableOn = 6,
            DisableOnTimeout = 7,
            DisableOff = 8,
            ToggleDisable = 9,
            DisableToggleTimeout = 10,
            RequestReloadDataFromDevice = 11,
            CmdForceToggle = ToggleForceControl,
            CmdDisableToggle = ToggleDisable,
            CmdRefreshValue = RequestReloadDataFromDevice,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Running = 1,
            S02_Disabled = 2,
            S03_Forced = 3,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_Running = 0x01,
            B01_Disabled = 0x02,
            B02_Forced = 0x04,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Running = 0x1,
            Forced = 0x2,
            Disabled = 0x4,
            TimerDisable = 0x8,
            Fault = 0x10,
            InputSignalNull = 0x20,
            InputSignalOver = 0x40,
            InputSignalUnder = 0x80,
        }

        // Bits of the settings' Flags
        [Flags]
        public enum ConfigFlagsEnum
        {
            None = 0,
            OnlyOutput = 0x01,
            // The function manager's names, laid out as the digital output's flags: the Timed bit
            // holds WriteByCommandOnly, whose output needs no input link.
            Timed = OnlyOutput,
            DisableSignalFeedback = 0x02,
            IgnoreInput = OnlyOutput,
        }

        // Values of the settings' DisableMode
        public enum DisableModeEnum
        {
            Val0_DisableInput = 0,
            Val1_DisableCalendar = 1,
            Val2_DisableInputCalendar = 2,
            // The mode WriteByCommandOnly forces (no input left to disable by).
            Disable = Val1_DisableCalendar,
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
                _MapAction.Add((int)Action.SetActivateForce, Localization.Keys.Function.DctOutputAnalog.Action.SetActivateForce);
                _MapAction.Add((int)Action.SetForce, Localization.Keys.Function.DctOutputAnalog.Action.SetForce);
                _MapAction.Add((int)Action.ForceOn, Localization.Keys.Function.DctOutputAnalog.Action.ForceOn);
                _MapAction.Add((int)Action.ForceOff, Localization.Keys.Function.DctOutputAnalog.Action.ForceOff);
                _MapAction.Add((int)Action.ToggleForceControl, Localization.Keys.Function.DctOutputAnalog.Action.ToggleForceControl);
                _MapAction.Add((int)Action.DisableOn, Localization.Keys.Function.DctOutputAnalog.Action.DisableOn);
                _MapAction.Add((int)Action.DisableOnTimeout, Localization.Keys.Function.DctOutputAnalog.Action.DisableOnTimeout);
                _MapAction.Add((int)Action.DisableOff, Localization.Keys.Function.DctOutputAnalog.Action.DisableOff);
                _MapAction.Add((int)Action.ToggleDisable, Localization.Keys.Function.DctOutputAnalog.Action.ToggleDisable);
                _MapAction.Add((int)Action.DisableToggleTimeout, Localization.Keys.Function.DctOutputAnalog.Action.DisableToggleTimeout);
                _MapAction.Add((int)Action.RequestReloadDataFromDevice, Localization.Keys.Function.DctOutputAnalog.Action.RequestReloadDataFromDevice);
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
                "ForceOn",
                "ForceOff",
                "ForceToggle",
                "DisableOn",
                "DisableOnTimeout",
                "DisableOff",
                "DisableToggle",
                "DisableToggleTimeout",
                "RefreshOutput",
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
                _MapState.Add((int)State.S01_Running, Localization.Keys.Function.DctOutputAnalog.State.S01_Running);
                _MapState.Add((int)State.S02_Disabled, Localization.Keys.Function.DctOutputAnalog.State.S02_Disabled);
                _MapState.Add((int)State.S03_Forced, Localization.Keys.Function.DctOutputAnalog.State.S03_Forced);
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
                _MapStateBit.Add(1 << ((int)State.S01_Running - 1), Localization.Keys.Function.DctOutputAnalog.State.S01_Running);
                _MapStateBit.Add(1 << ((int)State.S02_Disabled - 1), Localization.Keys.Function.DctOutputAnalog.State.S02_Disabled);
                _MapStateBit.Add(1 << ((int)State.S03_Forced - 1), Localization.Keys.Function.DctOutputAnalog.State.S03_Forced);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Forced, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Forced.Localize());
                _MapFlag.Add((int)FlagEnum.Disabled, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Disabled.Localize());
                _MapFlag.Add((int)FlagEnum.TimerDisable, Localization.Keys.Function.DctOutputAnalog.LiveIcon.TimerDisable.Localize());
                _MapFlag.Add((int)FlagEnum.Fault, Localization.Keys.Function.DctOutputAnalog.LiveIcon.ErrorWrite.Localize());
                _MapFlag.Add((int)FlagEnum.InputSignalNull, Localization.Keys.Function.DctOutputAnalog.LiveIcon.ErrorInputNull.Localize());
                _MapFlag.Add((int)FlagEnum.InputSignalOver, Localization.Keys.Function.DctOutputAnalog.Flag.InputSignalOver.Localize());
                _MapFlag.Add((int)FlagEnum.InputSignalUnder, Localization.Keys.Function.DctOutputAnalog.Flag.InputSignalUnder.Localize());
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

        // Returns the disable mode map (DisableMode value -> label key)
        public static IDictionary<int, string> GetMapDisableMode()
        {
            if (_MapDisableMode == null)
            {
                _MapDisableMode = new Dictionary<int, string>();
                _MapDisableMode.Add((int)DisableModeEnum.Val0_DisableInput, Localization.Keys.Function.DctOutputAnalog.DisableMode.Val0_DisableInput);
                _MapDisableMode.Add((int)DisableModeEnum.Val1_DisableCalendar, Localization.Keys.Function.DctOutputAnalog.DisableMode.Val1_DisableCalendar);
                _MapDisableMode.Add((int)DisableModeEnum.Val2_DisableInputCalendar, Localization.Keys.Function.DctOutputAnalog.DisableMode.Val2_DisableInputCalendar);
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
            def.Click = new ActionWithArgument((int)Action.ToggleForceControl, 0);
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

            re.Add(new FeedbackItem((int)State.S01_Running, 0));
            re.Add(new FeedbackItem((int)State.S02_Disabled, 0));
            re.Add(new FeedbackItem((int)State.S03_Forced, 1));

            return re;
        }
    }
}
