using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMath
{
    /// <summary>
    /// Labels of the math function: actions, states, status flags and the enable bits of formulas 2 to 4. The integer keys of the state, flag and configuration maps are the values of the enums below; the actions are the bits of EnumFnActionMath.
    /// </summary>
    public static class MathEnum
    {
        // States of the function, as the controller reports them
        public enum State
        {
            S01_Ok = 1,
            S02_Forced = 2,
            S03_Error = 3,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            Forced1 = 0x1,
            Invalid1 = 0x2,
            Forced2 = 0x10,
            Invalid2 = 0x20,
            Forced3 = 0x100,
            Invalid3 = 0x200,
            Forced4 = 0x1000,
            Invalid4 = 0x2000,
            // The names the main panel's status icons read: forced and input error are the bits
            // above; the formula errors this flag word does not carry (they stay clear).
            F1Forced = Forced1,
            F1Error1 = Invalid1,
            F2Forced = Forced2,
            F2Error1 = Invalid2,
            F3Forced = Forced3,
            F3Error1 = Invalid3,
            F4Forced = Forced4,
            F4Error1 = Invalid4,
            F1Error2 = 0x10000,
            F2Error2 = 0x20000,
            F3Error2 = 0x40000,
            F4Error2 = 0x80000,
        }

        // Bits of the Flags option: formula 2, 3 and 4 are in use (P1 to P3; Enable2 to Enable4 are the
        // same bits)
        [Flags]
        public enum FlagEnable
        {
            None = 0,
            P1 = 0x01,
            P2 = 0x02,
            P3 = 0x04,
            Enable2 = P1,
            Enable3 = P2,
            Enable4 = P3,
            Formula2 = P1,
            Formula3 = P2,
            Formula4 = P3,
            F2Enable = P1,
            F3Enable = P2,
            F4Enable = P3,
        }

        private static IDictionary<int, string> _MapConfigFlag;

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapFlag;

        // Label of each action bit of EnumFnActionMath
        private static readonly IDictionary<EnumFnActionMath, string> ActionLabels = new Dictionary<EnumFnActionMath, string>
        {
            { EnumFnActionMath.Set, Localization.Keys.Function.Math.Action.Force1On },
            { EnumFnActionMath.Force1Off, Localization.Keys.Function.Math.Action.Force1Off },
            { EnumFnActionMath.Sub, Localization.Keys.Function.Math.Action.Force1Toggle },
            { EnumFnActionMath.Sum, Localization.Keys.Function.Math.Action.Force2On },
            { EnumFnActionMath.Force2Off, Localization.Keys.Function.Math.Action.Force2Off },
            { EnumFnActionMath.Set2, Localization.Keys.Function.Math.Action.Force2Toggle },
            { EnumFnActionMath.Sub2, Localization.Keys.Function.Math.Action.Force3On },
            { EnumFnActionMath.Force3Off, Localization.Keys.Function.Math.Action.Force3Off },
            { EnumFnActionMath.Sum2, Localization.Keys.Function.Math.Action.Force3Toggle },
            { EnumFnActionMath.Set3, Localization.Keys.Function.Math.Action.Force4On },
            { EnumFnActionMath.Force4Off, Localization.Keys.Function.Math.Action.Force4Off },
            { EnumFnActionMath.Sub3, Localization.Keys.Function.Math.Action.Force4Toggle },
        };

        // Returns the action map keyed by bit number + 1 (the gateway notes print key - 1 as the bit)
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                foreach (KeyValuePair<EnumFnActionMath, string> item in ActionLabels)
                {
                    _MapAction.Add((int)item.Key + 1, item.Value);
                }
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action bit i
        public static IList<string> GetMapActionWebApi()
        {
            List<string> list = new List<string>();
            for (int n = 1; n <= 4; n++)
            {
                list.Add("Force" + n + "On|{\"v" + n + "\": <value>}");
                list.Add("Force" + n + "Off");
                list.Add("Force" + n + "Toggle|{\"v" + n + "\": <value>}");
            }

            return list;
        }

        // Returns the labels of the action bits set in the command's mask (or in act when no math
        // command is given), separated by commas
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            int mask = cmd is ActionMath am ? am.Action : act;
            List<string> parts = new List<string>();
            foreach (KeyValuePair<EnumFnActionMath, string> item in ActionLabels)
            {
                if ((mask & 1 << (int)item.Key) != 0)
                {
                    parts.Add(item.Value);
                }
            }

            return string.Join(", ", parts);
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Ok, Localization.Keys.Function.Math.State.S01_Ok);
                _MapState.Add((int)State.S02_Forced, Localization.Keys.Function.Math.State.S02_Forced);
                _MapState.Add((int)State.S03_Error, Localization.Keys.Function.Math.State.S03_Error);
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

        // Returns the flag map (single flag -> text); a combined value has no entry
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();
                _MapFlag.Add((int)FlagEnum.Forced1, Localization.Keys.Function.Math.Flag.Forced1.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid1, Localization.Keys.Function.Math.Flag.Invalid1.Localize());
                _MapFlag.Add((int)FlagEnum.Forced2, Localization.Keys.Function.Math.Flag.Forced2.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid2, Localization.Keys.Function.Math.Flag.Invalid2.Localize());
                _MapFlag.Add((int)FlagEnum.Forced3, Localization.Keys.Function.Math.Flag.Forced3.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid3, Localization.Keys.Function.Math.Flag.Invalid3.Localize());
                _MapFlag.Add((int)FlagEnum.Forced4, Localization.Keys.Function.Math.Flag.Forced4.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid4, Localization.Keys.Function.Math.Flag.Invalid4.Localize());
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

        // Returns the text of one formula's 4-bit state of the status flags (bit 0 forced, bit 1
        // invalid, as Forced1 and Invalid1); a clear state is Ok
        public static string GetStateFormulaString(int state)
        {
            if (state == 0)
                return GetStateString((int)State.S01_Ok);
            var parts = new List<string>();
            if ((state & (int)FlagEnum.Forced1) != 0)
                parts.Add(GetFlagString((int)FlagEnum.Forced1));
            if ((state & (int)FlagEnum.Invalid1) != 0)
                parts.Add(GetFlagString((int)FlagEnum.Invalid1));
            return parts.Count > 0 ? string.Join(", ", parts) : state.ToString();
        }

        // Returns the map of the Flags option bits (bit -> label key)
        public static IDictionary<int, string> GetMapConfigFlag()
        {
            if (_MapConfigFlag == null)
            {
                _MapConfigFlag = new Dictionary<int, string>();
                _MapConfigFlag.Add((int)FlagEnable.P1, Localization.Keys.Function.Math.ConfigFlag.P1);
                _MapConfigFlag.Add((int)FlagEnable.P2, Localization.Keys.Function.Math.ConfigFlag.P2);
                _MapConfigFlag.Add((int)FlagEnable.P3, Localization.Keys.Function.Math.ConfigFlag.P3);
            }

            return _MapConfigFlag;
        }

        // Returns the actions of the formulas in use (formula 1 always), keyed by action bit
        public static IDictionary<int, string> GetMapActionReal(int flags)
        {
            FlagEnable f = (FlagEnable)flags;
            FlagEnable[] enable = { FlagEnable.None, FlagEnable.P1, FlagEnable.P2, FlagEnable.P3 };
            Dictionary<int, string> map = new Dictionary<int, string>();
            foreach (KeyValuePair<EnumFnActionMath, string> item in ActionLabels)
            {
                if (f.HasFlag(enable[(int)item.Key / 3]))
                {
                    map.Add((int)item.Key, item.Value);
                }
            }

            return map;
        }

        // Returns the action bits an action panel hides: once an action of a formula is checked,
        // the other two actions of that formula
        public static IList<int> GetActionHideList(List<int> visibleChecked)
        {
            List<int> hide = new List<int>();
            foreach (int bit in visibleChecked)
            {
                int first = bit - bit % 3;
                for (int other = first; other < first + 3; other++)
                {
                    if (other != bit && !hide.Contains(other))
                    {
                        hide.Add(other);
                    }
                }
            }

            return hide;
        }

    }
}
