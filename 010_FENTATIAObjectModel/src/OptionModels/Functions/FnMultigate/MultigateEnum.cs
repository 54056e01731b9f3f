using System;
using System.Collections.Generic;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate
{
    /// <summary>
    /// Labels of the multigate: actions, states, the state of each formula, status flags and the enable bits of formulas 2 to 4. The integer keys of the maps are the values of the enums below.
    /// </summary>
    public static class MultigateEnum
    {
        // Actions of the function; the value is the action id sent to the controller
        public enum Action
        {
            None = 0,
            Toggle1ForceOn = 1,
            Toggle1ForceOff = 2,
            Toggle2ForceOn = 3,
            Toggle2ForceOff = 4,
            Toggle3ForceOn = 5,
            Toggle3ForceOff = 6,
            Toggle4ForceOn = 7,
            Toggle4ForceOff = 8,
        }

        // States of the function, as the controller reports them
        public enum State
        {
            S01_Off = 1,
            S02_On = 2,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            OnOff1 = 0x1,
            ForceOn1 = 0x2,
            ForceOff1 = 0x4,
            Invalid1 = 0x8,
            OnOff2 = 0x10,
            ForceOn2 = 0x20,
            ForceOff2 = 0x40,
            Invalid2 = 0x80,
            OnOff3 = 0x100,
            ForceOn3 = 0x200,
            ForceOff3 = 0x400,
            Invalid3 = 0x800,
            OnOff4 = 0x1000,
            ForceOn4 = 0x2000,
            ForceOff4 = 0x4000,
            Invalid4 = 0x8000,
        }

        // Bits of the Flags option: formula 2, 3 and 4 are in use; the other names are the same bits
        // as the views call them
        [Flags]
        public enum FlagEnable
        {
            None = 0,
            Enable2 = 0x01,
            Enable3 = 0x02,
            Enable4 = 0x04,
            Two = Enable2, Three = Enable3, Four = Enable4,
            F2 = Enable2, F3 = Enable3, F4 = Enable4,
            HasCommand2 = Enable2, HasCommand3 = Enable3, HasCommand4 = Enable4,
            FN_MULTIGATE_FORMULA_2 = Enable2, FN_MULTIGATE_FORMULA_3 = Enable3, FN_MULTIGATE_FORMULA_4 = Enable4,
            Formula2ComparatorVisible = Enable2, Formula3ComparatorVisible = Enable3, Formula4ComparatorVisible = Enable4,
            Formula2 = Enable2, Formula3 = Enable3, Formula4 = Enable4,
        }

        // States of one formula
        public enum StateFormula
        {
            Off = 0,
            On = 1,
            ForcedOff = 2,
            ForcedOn = 3,
            Invalid = 4,
        }

        private static IDictionary<int, string> _MapConfigFlag;
        private static IDictionary<int, string> _MapStateFormula;

        private static IDictionary<int, string> _MapAction;
        private static IDictionary<int, string> _MapState;
        private static IDictionary<int, string> _MapFlag;

        // Returns the action map (action id -> label key); None has an empty label
        public static IDictionary<int, string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();
                _MapAction.Add((int)Action.None, string.Empty);
                _MapAction.Add((int)Action.Toggle1ForceOn, Localization.Keys.Function.Multigate.Action.Toggle1ForceOn);
                _MapAction.Add((int)Action.Toggle1ForceOff, Localization.Keys.Function.Multigate.Action.Toggle1ForceOff);
                _MapAction.Add((int)Action.Toggle2ForceOn, Localization.Keys.Function.Multigate.Action.Toggle2ForceOn);
                _MapAction.Add((int)Action.Toggle2ForceOff, Localization.Keys.Function.Multigate.Action.Toggle2ForceOff);
                _MapAction.Add((int)Action.Toggle3ForceOn, Localization.Keys.Function.Multigate.Action.Toggle3ForceOn);
                _MapAction.Add((int)Action.Toggle3ForceOff, Localization.Keys.Function.Multigate.Action.Toggle3ForceOff);
                _MapAction.Add((int)Action.Toggle4ForceOn, Localization.Keys.Function.Multigate.Action.Toggle4ForceOn);
                _MapAction.Add((int)Action.Toggle4ForceOff, Localization.Keys.Function.Multigate.Action.Toggle4ForceOff);
            }

            return _MapAction;
        }

        // Returns the WebApi commands: entry i is the command of action i + 1
        public static IList<string> GetMapActionWebApi()
        {
            return new List<string>
            {
                "Toggle1ForceOn",
                "Toggle1ForceOff",
                "Toggle2ForceOn",
                "Toggle2ForceOff",
                "Toggle3ForceOn",
                "Toggle3ForceOff",
                "Toggle4ForceOn",
                "Toggle4ForceOff",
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

            IDictionary<int, string> map = GetMapAction();
            return map.ContainsKey(id) ? map[id] : string.Empty;
        }

        // Returns the state map (state -> label key)
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, string>();
                _MapState.Add((int)State.S01_Off, Localization.Keys.Function.Multigate.State.S01_Off);
                _MapState.Add((int)State.S02_On, Localization.Keys.Function.Multigate.State.S02_On);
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
                _MapFlag.Add((int)FlagEnum.OnOff1, Localization.Keys.Function.Multigate.Flag.OnOff1.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn1, Localization.Keys.Function.Multigate.Flag.ForceOn1.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff1, Localization.Keys.Function.Multigate.Flag.ForceOff1.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid1, Localization.Keys.Function.Multigate.Flag.Invalid1.Localize());
                _MapFlag.Add((int)FlagEnum.OnOff2, Localization.Keys.Function.Multigate.Flag.OnOff2.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn2, Localization.Keys.Function.Multigate.Flag.ForceOn2.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff2, Localization.Keys.Function.Multigate.Flag.ForceOff2.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid2, Localization.Keys.Function.Multigate.Flag.Invalid2.Localize());
                _MapFlag.Add((int)FlagEnum.OnOff3, Localization.Keys.Function.Multigate.Flag.OnOff3.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn3, Localization.Keys.Function.Multigate.Flag.ForceOn3.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff3, Localization.Keys.Function.Multigate.Flag.ForceOff3.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid3, Localization.Keys.Function.Multigate.Flag.Invalid3.Localize());
                _MapFlag.Add((int)FlagEnum.OnOff4, Localization.Keys.Function.Multigate.Flag.OnOff4.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOn4, Localization.Keys.Function.Multigate.Flag.ForceOn4.Localize());
                _MapFlag.Add((int)FlagEnum.ForceOff4, Localization.Keys.Function.Multigate.Flag.ForceOff4.Localize());
                _MapFlag.Add((int)FlagEnum.Invalid4, Localization.Keys.Function.Multigate.Flag.Invalid4.Localize());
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

        // Returns the map of the Flags option bits (bit -> label key)
        public static IDictionary<int, string> GetMapConfigFlag()
        {
            if (_MapConfigFlag == null)
            {
                _MapConfigFlag = new Dictionary<int, string>();
                _MapConfigFlag.Add((int)FlagEnable.Enable2, Localization.Keys.Function.Multigate.ConfigFlag.Enable2);
                _MapConfigFlag.Add((int)FlagEnable.Enable3, Localization.Keys.Function.Multigate.ConfigFlag.Enable3);
                _MapConfigFlag.Add((int)FlagEnable.Enable4, Localization.Keys.Function.Multigate.ConfigFlag.Enable4);
            }

            return _MapConfigFlag;
        }

        // Returns the map of a formula's states (state -> label key)
        public static IDictionary<int, string> GetMapStateFormula()
        {
            if (_MapStateFormula == null)
            {
                _MapStateFormula = new Dictionary<int, string>();
                _MapStateFormula.Add((int)StateFormula.Off, Localization.Keys.Function.Multigate.StateFormula.Off);
                _MapStateFormula.Add((int)StateFormula.On, Localization.Keys.Function.Multigate.StateFormula.On);
                _MapStateFormula.Add((int)StateFormula.ForcedOff, Localization.Keys.Function.Multigate.StateFormula.ForcedOff);
                _MapStateFormula.Add((int)StateFormula.ForcedOn, Localization.Keys.Function.Multigate.StateFormula.ForcedOn);
                _MapStateFormula.Add((int)StateFormula.Invalid, Localization.Keys.Function.Multigate.StateFormula.Invalid);
            }

            return _MapStateFormula;
        }

        // Returns the label of a formula's state; an unknown state gives its number
        public static string GetStateFormulaString(int state)
        {
            IDictionary<int, string> map = GetMapStateFormula();
            return map.ContainsKey(state) ? map[state] : state.ToString();
        }

        // Returns the actions of the formulas in use (formula 1 always)
        public static IDictionary<int, string> GetMapActionReal(int flags)
        {
            FlagEnable f = (FlagEnable)flags;
            IDictionary<int, string> all = GetMapAction();
            Dictionary<int, string> map = new Dictionary<int, string>();
            foreach (KeyValuePair<int, string> item in all)
            {
                bool visible = true;
                switch ((Action)item.Key)
                {
                    case Action.Toggle2ForceOn:
                    case Action.Toggle2ForceOff:
                        visible = f.HasFlag(FlagEnable.Enable2);
                        break;
                    case Action.Toggle3ForceOn:
                    case Action.Toggle3ForceOff:
                        visible = f.HasFlag(FlagEnable.Enable3);
                        break;
                    case Action.Toggle4ForceOn:
                    case Action.Toggle4ForceOff:
                        visible = f.HasFlag(FlagEnable.Enable4);
                        break;
                }

                if (visible)
                {
                    map.Add(item.Key, item.Value);
                }
            }

            return map;
        }

    }
}
