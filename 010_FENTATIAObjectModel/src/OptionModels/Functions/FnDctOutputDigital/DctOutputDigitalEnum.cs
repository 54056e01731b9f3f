using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital
{
    // Enumeration class for the "Digital output" function
    public static class DctOutputDigitalEnum
    {
        // Enumeration of the function actiosn
        public enum ActionEnum
        {
            /// <summary>
            /// Value 0 has no command and maps to an empty label, so link slots built with it (as
            /// in the default push link) carry no action.
            /// </summary>
            None = 0,
            /// <summary>
            /// The order fixes the numeric ids A01 = 1 to A11 = 11; the web command list follows
            /// the same order, so inserting or moving a member shifts both.
            /// </summary>
            A01_SetForceOn,
            A02_SetForce,
            A03_ForceOn,
            A04_ForceOff,
            A05_ForceOnOff,
            A06_DisableOn,
            A07_DisableOnTimeout,
            A08_DisableOff,
            A09_DisableOnOff,
            A10_DisableOnOffTimeout,
            A11_Refresh,
        }
        // Enumeration of the output state bit
        [Flags]
        public enum StateBit
        {
            None = 0,
            /// <summary>
            /// Single bits meant to be combined; B03_Forced is 4, while State.S03_Forced is 3, so
            /// the two enums cannot be cast into each other for the forced case.
            /// </summary>
            B01_Running = 1,
            B02_Disabled = 2,
            B03_Forced = 4,
        }
        // Enumeration of the output state
        public enum State
        {
            /// <summary>
            /// Plain state numbers, not bit values: here Forced is 3, unlike StateBit where it is
            /// 4.
            /// </summary>
            S01_Running = 1,
            S02_Disabled = 2,
            S03_Forced = 3,
        }
        // Enumeration of the function arguments
        public enum ArgumentEnum
        {
            /// <summary>
            /// Used as the argument beside an action in the default links: On goes with the set and
            /// on commands, Off with the off command and with empty slots.
            /// </summary>
            Off = 0,
            On,
        }
        // Enumeration of the disable input mode
        public enum DisableModeEnum
        {
            /// <summary>
            /// Values 0 to 2 are also the minimum and maximum given to the DisableMode setting, so
            /// a new mode must widen that range as well.
            /// </summary>
            Val0_DisableInput = 0,
            Val1_DisableCalendar,
            Val2_DisableInputCalendar,
        }
        /// <summary>
        /// Bits of the Flags setting, which defaults to None (0); both can be set together, giving
        /// 0x03.
        /// </summary>
        [Flags]
        public enum ConfigFlagsEnum
        {
            None = 0,
            F01_WriteByCommandOnly = 0x01,
            F02_DisableSignalFeedback = 0x02,
        }
        // Enumeration of the icon flags
        [Flags]
        public enum FlagEnum
        {
            /// <summary>
            /// Each flag is its own bit so the device can report several at once, for example
            /// Running plus ErrorWrite gives 17; the label lookup only matches single flags.
            /// </summary>
            None = 0,
            Running = 1,
            Forced = 2,
            Disabled = 4,
            TimerDisable = 8,
            ErrorWrite = 16,
            ErrorWithoutInput = 32,
            ErrorInputNull = 64,
        }

        // In variable that stores the function actions
        private static IDictionary<int, string> _MapAction;

        // In variable that stores the function arguments
        private static IDictionary<int, string> _MapArgument;

        // In variable that maps the WebApi actions to our function actions
        private static IList<string> _MapActionWebApi;

        // In variable that stores the output state
        private static IDictionary<int, string> _MapState;

        // In variable that stores the output disable input mode
        private static IDictionary<int, string> _MapDisableMode;

        // In variable that stores the output icon flags
        private static IDictionary<int, string> _MapFlag;

        // Returns the complete action map
        public static IDictionary<int, string> GetMapAction()
        {
            // If the action map haven't been built yet
            if (_MapAction == null)
            {
                // Builds a new map
                _MapAction = new Dictionary<int, string>();
                // None is added with an empty label so that an unset action id still finds an
                // entry.
                _MapAction.Add((int)ActionEnum.None, string.Empty);
                _MapAction.Add((int)ActionEnum.A01_SetForceOn, Localization.Keys.Function.DctOutputDigital.Action.A01_SetForceOn);
                _MapAction.Add((int)ActionEnum.A02_SetForce, Localization.Keys.Function.DctOutputDigital.Action.A02_SetForce);
                _MapAction.Add((int)ActionEnum.A03_ForceOn, Localization.Keys.Function.DctOutputDigital.Action.A03_ForceOn);
                _MapAction.Add((int)ActionEnum.A04_ForceOff, Localization.Keys.Function.DctOutputDigital.Action.A04_ForceOff);
                _MapAction.Add((int)ActionEnum.A05_ForceOnOff, Localization.Keys.Function.DctOutputDigital.Action.A05_ForceOnOff);
                _MapAction.Add((int)ActionEnum.A06_DisableOn, Localization.Keys.Function.DctOutputDigital.Action.A06_DisableOn);
                _MapAction.Add((int)ActionEnum.A07_DisableOnTimeout, Localization.Keys.Function.DctOutputDigital.Action.A07_DisableOnTimeout);
                _MapAction.Add((int)ActionEnum.A08_DisableOff, Localization.Keys.Function.DctOutputDigital.Action.A08_DisableOff);
                _MapAction.Add((int)ActionEnum.A09_DisableOnOff, Localization.Keys.Function.DctOutputDigital.Action.A09_DisableOnOff);
                _MapAction.Add((int)ActionEnum.A10_DisableOnOffTimeout, Localization.Keys.Function.DctOutputDigital.Action.A10_DisableOnOffTimeout);
                _MapAction.Add((int)ActionEnum.A11_Refresh, Localization.Keys.Function.DctOutputDigital.Action.A11_Refresh);
            }

            // Returns the newly created map
            return _MapAction;
        }

        // Returns the complete argument map
        public static IDictionary<int, string> GetMapArgument()
        {
            // If the argument map haven't been built yet
            if (_MapArgument == null)
            {
                // Builds a new map
                _MapArgument = new Dictionary<int, string>();
                // These texts are plain strings, not localization keys like the other maps.
                _MapArgument.Add((int)ArgumentEnum.Off, "function statu OFF pre-saved");
                _MapArgument.Add((int)ArgumentEnum.On, "function statu ON pre-saved");
            }

            // Returns the newly created map
            return _MapArgument;
        }

        // Returns the action lable
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            // An action carried by a multistate command takes precedence over the act number; any
            // other command type leaves act in use.
            ActionEnum type = (ActionEnum)act;
            ActionMultistate action = cmd as ActionMultistate;
            if (action != null)
            {
                type = (ActionEnum)action.Action;
            }
            // If the action map haven't been built yet
            if (_MapAction == null)
            {
                // Builds a new map
                GetMapAction();
            }
            // Test id the current action id is contained into the action map
            if (_MapAction.ContainsKey((int)type))
            {
                // Returns the action label
                return _MapAction[(int)type];
            }

            // Otherwise, returns an unknown action
            return string.Empty;
        }

        // Returns the webapi action map
        public static IList<string> GetMapActionWebApi()
        {
            // Builds a new map
            _MapActionWebApi = new List<string>();
            // Entry i is the web command for action i + 1, so index 0 is A01 and None has no
            // entry. The list is built again on every call, replacing the stored one. The
            // "<value>" part is a placeholder inside the argument text.
            _MapActionWebApi.Add($"SetActivateForce|{{“val”: <value>}}"); // A01 - SetForceOn
            _MapActionWebApi.Add($"SetForce|{{“val”: <value>}}"); // A02 - SetForce
            _MapActionWebApi.Add("ForceOn"); // A03 - ForceOn
            _MapActionWebApi.Add("ForceOff"); // A04 - ForceOff
            _MapActionWebApi.Add("ForceToggle"); // A05 - ForceOnOff
            _MapActionWebApi.Add("DisableOn"); // A06 - DisableOn
            _MapActionWebApi.Add("DisableOnTimeout"); // A07 - DisableOnTimeout
            _MapActionWebApi.Add("DisableOff"); // A08 - DisableOff
            _MapActionWebApi.Add("DisableToggle"); // A09 - DisableOnOff
            _MapActionWebApi.Add("DisableToggleTimeout"); // A10 - DisableOnOffTimeout
            _MapActionWebApi.Add("RefreshOutput"); // A11 - Refresh

            // Returns the newly created map
            return _MapActionWebApi;
        }

        // Returns the complete state map
        public static IDictionary<int, string> GetMapState()
        {
            // If the state map haven't been built yet
            if (_MapState == null)
            {
                // Builds a new map
                _MapState = new Dictionary<int, string>();
                // Keys are the State values 1 to 3; any other number gets its digits back from
                // GetStateString.
                _MapState.Add((int)State.S01_Running, Localization.Keys.Function.DctOutputDigital.State.S01_Running);
                _MapState.Add((int)State.S02_Disabled, Localization.Keys.Function.DctOutputDigital.State.S02_Disabled);
                _MapState.Add((int)State.S03_Forced, Localization.Keys.Function.DctOutputDigital.State.S03_Forced);
            }

            // Returns the newly created map
            return _MapState;
        }

        // Returns the state corresponding to the current state
        public static string GetStateString(int state)
        {
            // If the state map haven't been built yet
            if (_MapState == null)
            {
                // Builds a new map
                GetMapState();
            }
            // Test id the current state id is contained into the state map
            if (_MapState.ContainsKey(state))
            {
                // Returns the state corresponding to the current state id
                return _MapState[state];
            }

            // Otherwise, returns a stringified state number
            return state.ToString();
        }

        // Returns the state list
        public static IDictionary<int, string> GetStateList()
        {
            // Builds a new map
            IDictionary<int, string> dct = new Dictionary<int, string>();
            // Unlike GetMapState, this returns a new dictionary on each call, so callers may
            // change it freely.
            dct.Add((int)State.S01_Running, Localization.Keys.Function.DctOutputDigital.State.S01_Running);
            dct.Add((int)State.S02_Disabled, Localization.Keys.Function.DctOutputDigital.State.S02_Disabled);
            // The forced entry is keyed by the state bit value 4, not by State.S03_Forced (3), so
            // this list and the state map give different keys for the forced state.
            dct.Add((int)StateBit.B03_Forced, Localization.Keys.Function.DctOutputDigital.State.S03_Forced);

            // Returns the newly created map
            return dct;
        }

        // Returns the disable mode map
        public static IDictionary<int, string> GetMapDisableMode()
        {
            // If the state map haven't been built yet
            if (_MapDisableMode == null)
            {
                // Builds a new map
                _MapDisableMode = new Dictionary<int, string>();
                _MapDisableMode.Add((int)DisableModeEnum.Val0_DisableInput, Localization.Keys.Function.DctOutputDigital.Parameters.DisableMode.Val0_DisableInput);
                _MapDisableMode.Add((int)DisableModeEnum.Val1_DisableCalendar, Localization.Keys.Function.DctOutputDigital.Parameters.DisableMode.Val1_DisableCalendar);
                _MapDisableMode.Add((int)DisableModeEnum.Val2_DisableInputCalendar, Localization.Keys.Function.DctOutputDigital.Parameters.DisableMode.Val2_DisableInputCalendar);
            }

            // Returns the newly created map
            return _MapDisableMode;
        }

        // Returns the icon map
        public static IDictionary<int, string> GetMapFlag()
        {
            // If the icon map haven't been built yet
            if (_MapFlag == null)
            {
                // Builds a new map
                _MapFlag = new Dictionary<int, string>();
                // Labels here are localized when the map is first built and kept from then on, so
                // a later change of language does not reach them; they also use the analog output
                // icon keys.
                _MapFlag.Add((int)FlagEnum.Running, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Forced, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Forced.Localize());
                _MapFlag.Add((int)FlagEnum.Disabled, Localization.Keys.Function.DctOutputAnalog.LiveIcon.Disabled.Localize());
                _MapFlag.Add((int)FlagEnum.TimerDisable, Localization.Keys.Function.DctOutputAnalog.LiveIcon.TimerDisable.Localize());
                _MapFlag.Add((int)FlagEnum.ErrorWrite, Localization.Keys.Function.DctOutputAnalog.LiveIcon.ErrorWrite.Localize());
                _MapFlag.Add((int)FlagEnum.ErrorWithoutInput, Localization.Keys.Function.DctOutputAnalog.LiveIcon.ErrorWithoutInput.Localize());
                _MapFlag.Add((int)FlagEnum.ErrorInputNull, Localization.Keys.Function.DctOutputAnalog.LiveIcon.ErrorInputNull.Localize());
            }

            // Returns the newly created map
            return _MapFlag;
        }

        // Returns the flag corresponding to the current flag
        public static string GetFlagString(int flag)
        {
            // If the icon map haven't been built yet
            if (_MapFlag == null)
            {
                // Builds a new map
                GetMapFlag();
            }
            // Test id the current flag id is contained into the flag map
            if (_MapFlag.ContainsKey(flag))
            {
                // Returns the flag corresponding to the current flag id
                return _MapFlag[flag];
            }

            // Otherwise, returns a stringified flag number
            return flag.ToString();
        }

        #region Links commands

        // Returns the link push configuration
        public static BaseLink GeDefaultLinkCommandPush()
        {
            // Only a short click acts, setting force on with argument On; rising edge, long and
            // very long presses are left with no action.
            return new LinkPush()
            {
                Inverted = false,
                Rising = new ActionMultistate((int)ActionEnum.None, (int)ArgumentEnum.Off),
                Click = new ActionMultistate((int)ActionEnum.A01_SetForceOn, (int)ArgumentEnum.On),
                Long = new ActionMultistate((int)ActionEnum.None, (int)ArgumentEnum.Off),
                VeryLong = new ActionMultistate((int)ActionEnum.None, (int)ArgumentEnum.Off),
            };
        }

        // Returns the link switch configuration
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            // Follows the input: a rising edge sets force on and a falling edge forces the output
            // off.
            return new LinkSwitch()
            {
                Inverted = false,
                Rising = new ActionMultistate((int)ActionEnum.A01_SetForceOn, (int)ArgumentEnum.On),
                Falling = new ActionMultistate((int)ActionEnum.A04_ForceOff, (int)ArgumentEnum.Off),
            };
        }

        // Returns the link value configuration
        public static BaseLink GeDefaultLinkCommandValue()
        {
            // Same rising and falling actions as the switch link, without an Inverted setting.
            return new LinkValue
            {
                Rising = new ActionMultistate((int)ActionEnum.A01_SetForceOn, (int)ArgumentEnum.On),
                Falling = new ActionMultistate((int)ActionEnum.A04_ForceOff, (int)ArgumentEnum.Off),
            };
        }
        #endregion

        #region Links feedback

        // Returns the feedback configuration
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            // Prepare the bit feedback list
            List<FeedbackItem> lst = new List<FeedbackItem>();
            // The one default feedback reports the running bit (1); the meaning of the second
            // argument is not shown here.
            lst.Add(new FeedbackItem((int)StateBit.B01_Running, 3));

            // Returns the newly created feedback
            return lst;
        }

        #endregion

        #region Link output

        // Returns the default link configuration
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            // Prepare the output action
            return new LinkOutput()
            {
                Inverted = false,
            };
        }
        #endregion
    }
}
