/*
 * Defines the numeric codes for the multistate output function's actions, configuration flags,
 * live flags and states, and turns those codes into display text. The action, state and flag maps
 * are built the first time their builder or matching Get...String method runs. They are then kept
 * in static fields and shared by all callers, while the web API list is rebuilt on every call.
 * Lookups of unknown codes give an empty string for actions and the number as text for states and
 * flags. The factory methods return the default link and feedback setups that tie input events to
 * action codes.
 */
using System;
using System.Collections.Generic;

using static FENTATIA.Localization.Keys.Function.DctOutputMultistate;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using Action = FENTATIA.Localization.Keys.Function.DctOutputMultistate.Action;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public static class DctOutputMultistateEnum
    {
        #region Private fields

        /// <summary>
        /// Cached maps that stay null until the matching builder first runs; after that every
        /// caller receives the same dictionary instance.
        /// </summary>
        private static IDictionary<int, string> _MapAction;
        private static IList<string>            _MapActionWebApi;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapFlag;

        #endregion

        #region Enumerations

        /// <summary>
        /// Action codes carried by commands; these integers are the keys of _MapAction and the
        /// first argument of ActionWithArgument in the default links below.
        /// </summary>
        public enum ActionEnum
        {
            None = 0,
            A01_SetForceOn = 1,
            A02_SetForce = 2,
            A03_ForceOn = 3,
            A04_ForceOff = 4,
            A05_ForceOnOff = 5,
            A06_DisableOn = 6,
            A07_DisableOnTimeout = 7,
            A08_DisableOff = 8,
            A09_DisableOnOff = 9,
            A10_DisableOnOffTimeout = 10,
            A11_Refresh = 11
        }


        /// <summary>
        /// Only bit 0x0001 is defined; other bits have no named meaning here.
        /// </summary>
        [Flags]
        public enum ConfigFlagsEnum
        {
            None = 0,
            F01_DisableSignalFeedback = 0x0001 /* Not allow signal FX to set his output */
        }

        /// <summary>
        /// Each flag is a single power of two so several can be set together, e.g. Running|Forced =
        /// 0x0003.
        /// </summary>
        [Flags]
        public enum FlagEnum : int
        {
            None = 0,
            Running = 0x0001,
            Forced = 0x0002,
            Disabled = 0x0004,
            TimerDisable = 0x0008,
            ErrorWrite = 0x0010        // Cmd NOT done
        }

        /// <summary>
        /// State holds sequential codes 1 to 3, whereas StateBit below holds the same three
        /// conditions as separate bits 1, 2 and 4, so the two cannot be mixed: 3 is S03_Forced here
        /// but Running|Disabled as StateBit bits.
        /// </summary>
        public enum State
        {
            S01_Running = 0x0001,
            S02_Disabled = 0x0002,
            S03_Forced = 0x0003,
        }

        [Flags]
        public enum StateBit
        {
            None = 0,
            B01_Running = 0x0001,
            B02_Disabled = 0x0002,
            B03_Forced = 0x0004
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the map on first use. Key 0 maps to an empty string, so ActionEnum.None yields no
        /// text, and keys 1 to 11 map to their Action localization keys.
        /// </summary>
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add(0, string.Empty);
                _MapAction.Add((int)ActionEnum.A01_SetForceOn, Action.A01_SetForceOn);
                _MapAction.Add((int)ActionEnum.A02_SetForce, Action.A02_SetForce);
                _MapAction.Add((int)ActionEnum.A03_ForceOn, Action.A03_ForceOn);
                _MapAction.Add((int)ActionEnum.A04_ForceOff, Action.A04_ForceOff);
                _MapAction.Add((int)ActionEnum.A05_ForceOnOff, Action.A05_ForceOnOff);
                _MapAction.Add((int)ActionEnum.A06_DisableOn, Action.A06_DisableOn);
                _MapAction.Add((int)ActionEnum.A07_DisableOnTimeout, Action.A07_DisableOnTimeout);
                _MapAction.Add((int)ActionEnum.A08_DisableOff, Action.A08_DisableOff);
                _MapAction.Add((int)ActionEnum.A09_DisableOnOff, Action.A09_DisableOnOff);
                _MapAction.Add((int)ActionEnum.A10_DisableOnOffTimeout, Action.A10_DisableOnOffTimeout);
                _MapAction.Add((int)ActionEnum.A11_Refresh, Action.A11_Refresh);
            }

            return _MapAction;
        }
        /// <summary>
        /// The action code comes from act, unless cmd is an ActionMultistate, in which case its
        /// Action property wins. Example: act 4 with such a cmd whose Action is 11 returns the
        /// A11_Refresh text. Codes outside 0 to 11 return an empty string, the same result as None.
        /// </summary>
        public static string GetActionString(int act = (int)ActionEnum.None, BaseAction cmd = null)
        {
            ActionEnum val = (ActionEnum)act;
            if (cmd is ActionMultistate cmdx)
            {
                val = (ActionEnum)cmdx.Action;
            }

            // Needed because this method reads the field directly rather than through
            // GetMapAction, which fills it.
            if (_MapAction == null)
            {
                GetMapAction();
            }

            if (_MapAction.ContainsKey((int)val))
            {
                return _MapAction[(int)val];
            }

            return string.Empty;
        }
        /// <summary>
        /// Unlike the other maps this list is not cached: each call creates a new list and replaces
        /// the field. Two entries carry a payload template after a '|' with a &lt;value&gt;
        /// placeholder.
        /// </summary>
        public static IList<string> GetMapActionWebApi()
        {
            _MapActionWebApi = new List<string>();
            _MapActionWebApi.Add("SetActivateForce|{“val”: <value>}");
            _MapActionWebApi.Add("SetForce|{“val”: <value>}");
            _MapActionWebApi.Add("ForceOn");
            _MapActionWebApi.Add("ForceOff");
            _MapActionWebApi.Add("ForceToggle");
            _MapActionWebApi.Add("DisableOn");
            _MapActionWebApi.Add("DisableOnTimeout");
            _MapActionWebApi.Add("DisableOff");
            _MapActionWebApi.Add("DisableToggle");
            _MapActionWebApi.Add("DisableToggleTimeout");
            _MapActionWebApi.Add("RefreshOutput");

            return _MapActionWebApi;
        }
        /// <summary>
        /// Keys are the State codes 1, 2 and 3.
        /// </summary>
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Running, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S01_Running);
                _MapState.Add((int)State.S02_Disabled, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S02_Disabled);
                _MapState.Add((int)State.S03_Forced, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S03_Forced);
            }

            return _MapState;
        }
        /// <summary>
        /// Unknown codes come back as their decimal text, e.g. 5 yields "5".
        /// </summary>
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
        /// <summary>
        /// Builds a new dictionary on every call, separate from the cached _MapState, so a caller
        /// can change it without affecting other callers.
        /// </summary>
        public static IDictionary<int, string> GetStateList()
        {
            Dictionary<int, string> res = new Dictionary<int, string>();
            res.Add((int)State.S01_Running, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S01_Running);
            res.Add((int)State.S02_Disabled, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S02_Disabled);
            res.Add((int)StateBit.B03_Forced, FENTATIA.Localization.Keys.Function.DctOutputMultistate.State.S03_Forced);

            return res;
        }

        /// <summary>
        /// The text is resolved by Localize() once, when the map is first built, and then reused;
        /// the action and state maps store the key constants instead.
        /// </summary>
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Running, FENTATIA.Localization.Keys.Function.DctOutputMultistate.LiveIcon.Running.Localize());
                _MapFlag.Add((int)FlagEnum.Forced, FENTATIA.Localization.Keys.Function.DctOutputMultistate.LiveIcon.Forced.Localize());
                _MapFlag.Add((int)FlagEnum.Disabled, FENTATIA.Localization.Keys.Function.DctOutputMultistate.LiveIcon.Disabled.Localize());
                _MapFlag.Add((int)FlagEnum.TimerDisable, FENTATIA.Localization.Keys.Function.DctOutputMultistate.LiveIcon.TimerDisable.Localize());
                _MapFlag.Add((int)FlagEnum.ErrorWrite, FENTATIA.Localization.Keys.Function.DctOutputMultistate.LiveIcon.ErrorWrite.Localize());
            }

            return _MapFlag;
        }
        /// <summary>
        /// Only single flag values are keys, so a combined value such as Running|Disabled = 5 is
        /// not found and is returned as "5".
        /// </summary>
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

        /// <summary>
        /// Default push link: only a click acts, sending A01_SetForceOn with argument 10.0; the
        /// rising edge, long and very long presses send None.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush res = new LinkPush()
            {
                Inverted = false,
                Rising = new ActionWithArgument((int)ActionEnum.None, 0.0),
                Click = new ActionWithArgument((int)ActionEnum.A01_SetForceOn, 10.0),
                Long = new ActionWithArgument((int)ActionEnum.None, 0.0),
                VeryLong = new ActionWithArgument((int)ActionEnum.None, 0.0)
            };

            return res;
        }
        /// <summary>
        /// Default switch link: the rising edge sends A01_SetForceOn with 10.0 and the falling edge
        /// sends A04_ForceOff with 0.0.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch res = new LinkSwitch()
            {
                Inverted = false,
                Rising = new ActionWithArgument((int)ActionEnum.A01_SetForceOn, 10.0),
                Falling = new ActionWithArgument((int)ActionEnum.A04_ForceOff, 0.0)
            };

            return res;
        }
        /// <summary>
        /// Same rising and falling actions as the switch link, but without setting Inverted.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue res = new LinkValue()
            {
                Rising = new ActionWithArgument((int)ActionEnum.A01_SetForceOn, 10.0),
                Falling = new ActionWithArgument((int)ActionEnum.A04_ForceOff, 0.0)
            };

            return res;
        }
        /// <summary>
        /// One default feedback keyed on the StateBit.B01_Running bit (value 1).
        /// </summary>
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            var res = new List<FeedbackItem>();
            res.Add(new FeedbackItem((int)StateBit.B01_Running, 3));

            return res;
        }
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput res = new LinkOutput()
            {
                Inverted = false,
            };

            return res;
        }

        #endregion

    }
}
