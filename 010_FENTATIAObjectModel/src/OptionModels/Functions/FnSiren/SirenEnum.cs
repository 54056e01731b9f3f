/*
 * Gives the siren function its action, state and flag numbers, the label lookups for them, and the
 * default bindings used when its inputs, outputs and feedbacks are linked. The action, state and
 * flag maps are built lazily in static fields on first request and reused afterwards; the web API
 * list is rebuilt on every call. The action and state maps store the label strings themselves,
 * while the flag map stores the result of Localize() taken when it is first built. The lookup
 * helpers fall back to an empty string or to the number as text for values with no entry. The
 * default link builders return new objects on each call, filled with ActionInt values from the
 * Action enum.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSiren
{
    /// <summary>
    /// Labels and default bindings of the siren. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class SirenEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            /// <summary>
            /// None is 0 and has an empty label in the action map. The seven real actions run from
            /// 1 to 7, in the same order as the web API list.
            /// </summary>
            None = 0,
            ToggleReset = 1,
            ToggleTestOnSiren1 = 2,
            ToggleTestOnSiren2 = 3,
            ToggleTestOnSiren3 = 4,
            ToggleTestOffSiren1 = 5,
            ToggleTestOffSiren2 = 6,
            ToggleTestOffSiren3 = 7,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            /// <summary>
            /// States start at 1 with no 0 member. This lets GetMapStateBit use 1 &lt;&lt; (state -
            /// 1) so that S01_Off lands on the lowest bit.
            /// </summary>
            S01_Off = 1,
            S02_SirenOn = 2,
            S03_Reset = 3,
            S04_TestOn = 4,
            S05_TestOff = 5,
        }

        // One bit per state: bit value = 1 << (state - 1)
        [Flags]
        public enum StateBit
        {
            /// <summary>
            /// Each member equals 1 &lt;&lt; (state - 1) for its State. For example, S04_TestOn is
            /// 4, and 1 &lt;&lt; 3 gives 0x08, which is B03_TestOn.
            /// </summary>
            None = 0,
            B00_Off = 0x01,
            B01_SirenOn = 0x02,
            B02_Reset = 0x04,
            B03_TestOn = 0x08,
            B04_TestOff = 0x10,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            /// <summary>
            /// There are twenty single-bit flags from 0x1 to 0x80000, bits 0 to 19. Apart from the
            /// last two, they come in groups of three numbered 1 to 3, so bit n of a group plus 3
            /// is the next group's member with the same number.
            /// </summary>
            None = 0,
            Input1 = 0x1,
            Input2 = 0x2,
            Input3 = 0x4,
            Group1 = 0x8,
            Group2 = 0x10,
            Group3 = 0x20,
            Siren1 = 0x40,
            Siren2 = 0x80,
            Siren3 = 0x100,
            Timeout1 = 0x200,
            Timeout2 = 0x400,
            Timeout3 = 0x800,
            TestOn1 = 0x1000,
            TestOn2 = 0x2000,
            TestOn3 = 0x4000,
            TestOff1 = 0x8000,
            TestOff2 = 0x10000,
            TestOff3 = 0x20000,
            Reset = 0x40000,
            ResetTimer = 0x80000,
        }

        /// <summary>
        /// Each map stays null until its getter first runs, and every later call returns the same
        /// instance.
        /// </summary>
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
                // None is stored with an empty string, so GetActionString(0) returns the same
                // empty string as an unknown action.
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.ToggleReset, Localization.Keys.Function.Siren.Action.ToggleReset);
                _MapAction.Add((int)Action.ToggleTestOnSiren1, Localization.Keys.Function.Siren.Action.ToggleTestOnSiren1);
                _MapAction.Add((int)Action.ToggleTestOnSiren2, Localization.Keys.Function.Siren.Action.ToggleTestOnSiren2);
                _MapAction.Add((int)Action.ToggleTestOnSiren3, Localization.Keys.Function.Siren.Action.ToggleTestOnSiren3);
                _MapAction.Add((int)Action.ToggleTestOffSiren1, Localization.Keys.Function.Siren.Action.ToggleTestOffSiren1);
                _MapAction.Add((int)Action.ToggleTestOffSiren2, Localization.Keys.Function.Siren.Action.ToggleTestOffSiren2);
                _MapAction.Add((int)Action.ToggleTestOffSiren3, Localization.Keys.Function.Siren.Action.ToggleTestOffSiren3);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            // The list is rebuilt on each call and has no entry for None. For example, index 0 is
            // "ToggleReset" (action 1) and index 6 is "ToggleTestOffSiren3" (action 7).
            return new List<string>
            {
                "ToggleReset",
                "ToggleTestOnSiren1",
                "ToggleTestOnSiren2",
                "ToggleTestOnSiren3",
                "ToggleTestOffSiren1",
                "ToggleTestOffSiren2",
                "ToggleTestOffSiren3",
            };
        }

        // Returns the label of an action; the action of a command, when given, takes precedence over act
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            // act is used only when cmd is null or is neither an ActionInt nor an
            // ActionWithArgument. ActionInt is tested first.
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
            // An id with no entry gives an empty string. For example, GetActionString(3) gives the
            // ToggleTestOnSiren2 label, while GetActionString(9) gives "".
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Siren.State.S01_Off);
                _MapState.Add((int)State.S02_SirenOn, Localization.Keys.Function.Siren.State.S02_SirenOn);
                _MapState.Add((int)State.S03_Reset, Localization.Keys.Function.Siren.State.S03_Reset);
                _MapState.Add((int)State.S04_TestOn, Localization.Keys.Function.Siren.State.S04_TestOn);
                _MapState.Add((int)State.S05_TestOff, Localization.Keys.Function.Siren.State.S05_TestOff);
            }

            return _MapState;
        }

        // Returns the label of a state; an unknown state gives its number
        public static string GetStateString(int state)
        {
            // Builds the map if needed, so calling this before GetMapState works just the same.
            if (_MapState == null)
            {
                GetMapState();
            }

            if (_MapState.ContainsKey(state))
            {
                return _MapState[state];
            }

            // An unknown state returns its decimal text. For example, 0, which has no State
            // member, gives "0".
            return state.ToString();
        }

        // Same labels as GetMapState, keyed by the state bit
        public static IDictionary<int, string> GetMapStateBit()
        {
            if (_MapStateBit == null)
            {
                _MapStateBit = new Dictionary<int, string>();
                // The shift turns a state number into its bit. S01_Off (1) gives 1 << 0 = 0x01,
                // and S05_TestOff (5) gives 1 << 4 = 0x10, matching StateBit.
                _MapStateBit.Add(1 << ((int)State.S01_Off - 1), Localization.Keys.Function.Siren.State.S01_Off);
                _MapStateBit.Add(1 << ((int)State.S02_SirenOn - 1), Localization.Keys.Function.Siren.State.S02_SirenOn);
                _MapStateBit.Add(1 << ((int)State.S03_Reset - 1), Localization.Keys.Function.Siren.State.S03_Reset);
                _MapStateBit.Add(1 << ((int)State.S04_TestOn - 1), Localization.Keys.Function.Siren.State.S04_TestOn);
                _MapStateBit.Add(1 << ((int)State.S05_TestOff - 1), Localization.Keys.Function.Siren.State.S05_TestOff);
            }

            return _MapStateBit;
        }

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                // Unlike the action and state maps, this map stores the strings returned by
                // Localize() when it is first built, and those same strings are returned from then
                // on.
                _MapFlag.Add((int)FlagEnum.Input1, Localization.Keys.Function.Siren.Flag.Input1.Localize());
                _MapFlag.Add((int)FlagEnum.Input2, Localization.Keys.Function.Siren.Flag.Input2.Localize());
                _MapFlag.Add((int)FlagEnum.Input3, Localization.Keys.Function.Siren.Flag.Input3.Localize());
                _MapFlag.Add((int)FlagEnum.Group1, Localization.Keys.Function.Siren.Flag.Group1.Localize());
                _MapFlag.Add((int)FlagEnum.Group2, Localization.Keys.Function.Siren.Flag.Group2.Localize());
                _MapFlag.Add((int)FlagEnum.Group3, Localization.Keys.Function.Siren.Flag.Group3.Localize());
                _MapFlag.Add((int)FlagEnum.Siren1, Localization.Keys.Function.Siren.Flag.Siren1.Localize());
                _MapFlag.Add((int)FlagEnum.Siren2, Localization.Keys.Function.Siren.Flag.Siren2.Localize());
                _MapFlag.Add((int)FlagEnum.Siren3, Localization.Keys.Function.Siren.Flag.Siren3.Localize());
                _MapFlag.Add((int)FlagEnum.Timeout1, Localization.Keys.Function.Siren.Flag.Timeout1.Localize());
                _MapFlag.Add((int)FlagEnum.Timeout2, Localization.Keys.Function.Siren.Flag.Timeout2.Localize());
                _MapFlag.Add((int)FlagEnum.Timeout3, Localization.Keys.Function.Siren.Flag.Timeout3.Localize());
                _MapFlag.Add((int)FlagEnum.TestOn1, Localization.Keys.Function.Siren.Flag.TestOn1.Localize());
                _MapFlag.Add((int)FlagEnum.TestOn2, Localization.Keys.Function.Siren.Flag.TestOn2.Localize());
                _MapFlag.Add((int)FlagEnum.TestOn3, Localization.Keys.Function.Siren.Flag.TestOn3.Localize());
                _MapFlag.Add((int)FlagEnum.TestOff1, Localization.Keys.Function.Siren.Flag.TestOff1.Localize());
                _MapFlag.Add((int)FlagEnum.TestOff2, Localization.Keys.Function.Siren.Flag.TestOff2.Localize());
                _MapFlag.Add((int)FlagEnum.TestOff3, Localization.Keys.Function.Siren.Flag.TestOff3.Localize());
                _MapFlag.Add((int)FlagEnum.Reset, Localization.Keys.Function.Siren.Flag.Reset.Localize());
                _MapFlag.Add((int)FlagEnum.ResetTimer, Localization.Keys.Function.Siren.Flag.ResetTimer.Localize());
            }

            return _MapFlag;
        }

        // Returns the text of a single flag; any other value gives its number
        public static string GetFlagString(int flag)
        {
            // Builds the flag map if needed, so this may be called first.
            if (_MapFlag == null)
            {
                GetMapFlag();
            }

            if (_MapFlag.ContainsKey(flag))
            {
                return _MapFlag[flag];
            }

            // Only single-flag values have an entry, so combinations and None come back as
            // numbers. For example, Input1 | Input2 is 3 and gives "3", and None gives "0".
            return flag.ToString();
        }

        /// <summary>
        /// Casts to int and uses the integer overload, so a combined FlagEnum value also comes back
        /// as its number.
        /// </summary>
        public static string GetFlagString(FlagEnum flag)
        {
            return GetFlagString((int)flag);
        }

        // Default link of a push button: a click toggles the reset
        public static BaseLink GeDefaultLinkCommandPush()
        {
            // Every gesture except Click gets None, so only a click sends an action.
            LinkPush def = new LinkPush();

            def.Inverted = false;
            def.Rising = new ActionInt((int)Action.None);
            def.Click = new ActionInt((int)Action.ToggleReset);
            def.Long = new ActionInt((int)Action.None);
            def.VeryLong = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a switch: a rising edge toggles the reset
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            // Only the rising edge sends ToggleReset. The falling edge sends None, so switching
            // back does nothing.
            def.Rising = new ActionInt((int)Action.ToggleReset);
            def.Falling = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a value: the same actions as the switch
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();

            // Inverted is not set here, unlike the push and switch links, so it keeps whatever
            // value LinkValue starts with.
            def.Rising = new ActionInt((int)Action.ToggleReset);
            def.Falling = new ActionInt((int)Action.None);

            return def;
        }

        // Default link of a digital output: not inverted
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            // Only Inverted is set; nothing else in the link is assigned here.
            LinkOutput def = new LinkOutput();

            def.Inverted = false;

            return def;
        }

        // Default feedbacks: on while a siren sounds
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            // Lists all five states with 1 for SirenOn and TestOn and 0 for the others. A new list
            // is returned on each call.
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_Off, 0));
            re.Add(new FeedbackItem((int)State.S02_SirenOn, 1));
            re.Add(new FeedbackItem((int)State.S03_Reset, 0));
            re.Add(new FeedbackItem((int)State.S04_TestOn, 1));
            re.Add(new FeedbackItem((int)State.S05_TestOff, 0));

            return re;
        }
    }
}
