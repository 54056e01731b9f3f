/*
 * Gives the car heating function its action codes, states and status-flag bits, and turns each
 * into a localization key for display. Every GetMap method builds a fresh dictionary from enum
 * value to text on each call. Lookup falls back to the number itself when a value has no entry.
 * The Links region returns newly built default links that bind push, switch and value inputs to
 * actions, plus the default output and feedback settings.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using Keys = FENTATIA.Localization.Keys.Function.CarHeating;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating
{
    // Enumeration class for the "Car heating" function
    public static class CarHeatingEnum
    {
        // Actions of the function
        public enum Action
        {
            /// <summary>
            /// Values run 0 to 5 in declaration order. CarHeatingOptionHelper caps the Action
            /// option at (int)FORCE_OFF, so an action declared after FORCE_OFF would fall outside
            /// that option's range.
            /// </summary>
            NONE = 0,
            COMPARATOR,
            MANUAL_ON,
            DISABLE,
            FORCE_ON,
            FORCE_OFF,
        }

        // States of the function
        public enum StateEnum
        {
            /// <summary>
            /// GetDefaultLinkFeedbacks keys its feedback item on On, whose value is 1.
            /// </summary>
            Off = 0,
            On,
            Disabled,
            Forced,
        }

        // Bits of the status flags
        [Flags]
        public enum FlagEnum
        {
            /// <summary>
            /// Each member is a single bit, so one status word can carry several at once; for
            /// example 0x203 is On, Algorithm and ForceOn together.
            /// </summary>
            None = 0,
            On = 0x001,
            Algorithm = 0x002,
            AlgorithmEnable = 0x004,
            AlgorithmTimer = 0x008,
            ComparatorPath = 0x010,
            ComparatorDisable = 0x020,
            ComparatorTimer = 0x040,
            Manual = 0x080,
            ManualTimer = 0x100,
            ForceOn = 0x200,
            ForceOff = 0x400,
        }

        /// <summary>
        /// NONE maps to an empty string; the other five actions map to their localization keys.
        /// </summary>
        public static IDictionary<int, string> GetMapAction()
        {
            return new Dictionary<int, string>
            {
                { (int)Action.NONE, string.Empty },
                { (int)Action.COMPARATOR, Keys.Action.Comparator },
                { (int)Action.MANUAL_ON, Keys.Action.ManualOn },
                { (int)Action.DISABLE, Keys.Action.Disable },
                { (int)Action.FORCE_ON, Keys.Action.ForceOn },
                { (int)Action.FORCE_OFF, Keys.Action.ForceOff },
            };
        }

        // Text of the action, from the command when one is given
        public static string GetActionString(int act = 0, BaseAction cmd = null)
        {
            // A command that is an ActionInt overrides act. Any other command, or null, leaves act
            // as passed.
            if (cmd is ActionInt a)
                act = a.Action;
            // Example: an ActionInt whose Action is 3 gives Keys.Action.Disable, while act 9 with
            // no command has no map entry and gives "9" from Lookup.
            return act == (int)Action.NONE ? string.Empty : Lookup(GetMapAction(), act);
        }

        public static IList<string> GetMapActionWebApi()
        {
            // Names follow the Action enum from COMPARATOR to FORCE_OFF, so index i lines up with
            // action value i + 1; NONE has no entry.
            return new List<string> { "Comparator", "ManualOn", "Disable", "ForceOn", "ForceOff" };
        }

        public static IDictionary<int, string> GetMapState()
        {
            return new Dictionary<int, string>
            {
                { (int)StateEnum.Off, Keys.State.Off },
                { (int)StateEnum.On, Keys.State.On },
                { (int)StateEnum.Disabled, Keys.State.Disabled },
                { (int)StateEnum.Forced, Keys.State.Forced },
            };
        }

        /// <summary>
        /// Example: 2 gives Keys.State.Disabled, while an unknown state such as 7 comes back as
        /// "7".
        /// </summary>
        public static string GetStateString(int state) => Lookup(GetMapState(), state);

        // Bits of the state for the custom signal: the status flags
        public static IDictionary<int, string> GetMapStateBit() => GetMapFlag();

        public static IDictionary<int, string> GetMapFlag()
        {
            var map = new Dictionary<int, string>();
            // Enum.GetValues yields every member, so each single-bit flag becomes one key and None
            // is skipped. Two members sharing a value would make map.Add throw ArgumentException
            // on the duplicate key.
            foreach (FlagEnum flag in Enum.GetValues(typeof(FlagEnum)))
            {
                if (flag != FlagEnum.None)
                    map.Add((int)flag, GetFlagString(flag));
            }
            return map;
        }

        public static string GetFlagString(FlagEnum flag)
        {
            switch (flag)
            {
                case FlagEnum.On: return Keys.Flag.On;
                case FlagEnum.Algorithm: return Keys.Flag.Algorithm;
                case FlagEnum.AlgorithmEnable: return Keys.Flag.AlgorithmEnable;
                case FlagEnum.AlgorithmTimer: return Keys.Flag.AlgorithmTimer;
                case FlagEnum.ComparatorPath: return Keys.Flag.ComparatorPath;
                case FlagEnum.ComparatorDisable: return Keys.Flag.ComparatorDisable;
                case FlagEnum.ComparatorTimer: return Keys.Flag.ComparatorTimer;
                case FlagEnum.Manual: return Keys.Flag.Manual;
                case FlagEnum.ManualTimer: return Keys.Flag.ManualTimer;
                case FlagEnum.ForceOn: return Keys.Flag.ForceOn;
                case FlagEnum.ForceOff: return Keys.Flag.ForceOff;
                // This branch is reached only by a value with no case above, such as a member
                // without a case or a combination of bits. The enum's own name text is then
                // returned; for example, with Flags, (FlagEnum)0x003 gives "On, Algorithm".
                default: return flag.ToString();
            }
        }

        private static string Lookup(IDictionary<int, string> map, int value)
        {
            // TryGetValue keeps an unmapped value from throwing; the value comes back as its
            // decimal text instead.
            return map.TryGetValue(value, out var txt) ? txt : value.ToString();
        }

        #region Links

        /// <summary>
        /// Default push link: Click maps to MANUAL_ON and Long to FORCE_OFF, while Rising and
        /// VeryLong map to NONE. Each call returns a new object, so a caller may change it without
        /// touching later defaults.
        /// </summary>
        public static BaseLink GetDefaultLinkCommandPush()
        {
            return new LinkPush
            {
                Inverted = false,
                Rising = new ActionInt((int)Action.NONE),
                Click = new ActionInt((int)Action.MANUAL_ON),
                Long = new ActionInt((int)Action.FORCE_OFF),
                VeryLong = new ActionInt((int)Action.NONE),
            };
        }

        /// <summary>
        /// Default switch link: Rising maps to FORCE_ON and Falling to COMPARATOR, not inverted.
        /// </summary>
        public static BaseLink GetDefaultLinkCommandSwitch()
        {
            return new LinkSwitch
            {
                Inverted = false,
                Rising = new ActionInt((int)Action.FORCE_ON),
                Falling = new ActionInt((int)Action.COMPARATOR),
            };
        }

        /// <summary>
        /// Same Rising and Falling actions as the switch link; Inverted is left at whatever
        /// LinkValue gives it.
        /// </summary>
        public static BaseLink GetDefaultLinkCommandValue()
        {
            return new LinkValue
            {
                Rising = new ActionInt((int)Action.FORCE_ON),
                Falling = new ActionInt((int)Action.COMPARATOR),
            };
        }

        public static BaseLink GetDefaultLinkOutputDigital()
        {
            return new LinkOutput
            {
                Inverted = false,
            };
        }

        /// <summary>
        /// One feedback item keyed on the On state value 1, with 3 as its second argument.
        /// </summary>
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            return new List<FeedbackItem> { new FeedbackItem((int)StateEnum.On, 3) };
        }

        #endregion
    }
}
