/*
 * Defines the astronomical clock's action codes, state codes and two bit-flag sets, and turns
 * their numbers into display text through lazily built dictionaries. Each GetMap method builds its
 * dictionary on the first call and keeps it in a static field; the matching Get...String method
 * builds it if needed, then looks the number up, returning empty text for an unknown action but
 * the number itself for an unknown state or flag. The GeDefault methods and
 * GetDefaultLinkFeedbacks return new link and feedback objects wired to these codes.
 */
using System;
using System.Collections.Generic;
using static FENTATIA.Localization.Keys.Function.AstronomicalClock;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using ActionKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.Action;
using StateKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.State;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public static class AstronomicalClockEnum
    {
        /// <summary>
        /// Action values run without gaps from 0 (None) to 11; the link defaults store them as ints
        /// inside ActionInt.
        /// </summary>
        public enum Action
        {
            None = 0,
            A00_DisableOn = 1,
            A01_DisableOnTimeout = 2,
            A02_DisableOff = 3,
            A03_DisableToggle = 4,
            A04_DisableToggleTimeout = 5,
            A05_ForceOnOn = 6,
            A06_ForceOnOff = 7,
            A07_ForceOnToggle = 8,
            A08_ForceOffOn = 9,
            A09_ForceOffOff = 10,
            A10_ForceOffToggle = 11
        }

        /// <summary>
        /// State starts at 1 and has no zero member; S02_Nigh is paired with the S02_Night text
        /// key.
        /// </summary>
        public enum State
        {
            S01_Day = 1,
            S02_Nigh = 2,
            S03_Error = 3,
            S04_DayDisabled = 4,
            S05_NightDisabled = 5,
            S06_ForceNight = 6,
            S07_ForceDay = 7,
        }

        /// <summary>
        /// StateBit gives each State its own bit: state n lines up with bit 1 &lt;&lt; (n - 1), so
        /// S03_Error (3) matches A03_Error 0x04 and S07_ForceDay (7) matches 0x40, and several
        /// states can be OR-ed into one int.
        /// </summary>
        [Flags]
        public enum StateBit
        {
            None = 0,
            A01_Day = 0x01,
            A02_Night = 0x02,
            A03_Error = 0x04,
            A04_DayDisabled = 0x08,
            A05_NightDisabled = 0x10,
            A06_ForceNight = 0x20,
            A07_ForceDay = 0x40,
        }

        /// <summary>
        /// FlagEnum values are separate from StateBit's; 0x04, for example, is Disable here but
        /// A03_Error in StateBit.
        /// </summary>
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            DayNight = 0x01,
            Error = 0x02,
            Disable = 0x04,
            NightForced = 0x08,
            DayForced = 0x10,
            TimerDisableLive = 0x20,
            OutputState = 0x40,
        }

        /// <summary>
        /// Caches filled on first use by the GetMap methods; _MapActionWebApi is the exception and
        /// is rebuilt on every call.
        /// </summary>
        private static IDictionary<int, String> _MapAction;
        private static IList<String> _MapActionWebApi;
        private static IDictionary<int, String> _MapState;
        private static IDictionary<int, String> _MapStateBit;
        private static IDictionary<int, String> _MapFlag;

        /// <summary>
        /// Builds the action map once, localizing each action key at that moment, and returns the
        /// same dictionary on later calls; None maps to empty text.
        /// </summary>
        public static IDictionary<int, String> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, String>();

                _MapAction.Add((int)Action.None, String.Empty);
                _MapAction.Add((int)Action.A00_DisableOn, ActionKeys.A00_DisableOn.Localize());
                _MapAction.Add((int)Action.A01_DisableOnTimeout, ActionKeys.A01_DisableOnTimeout.Localize());
                _MapAction.Add((int)Action.A02_DisableOff, ActionKeys.A02_DisableOff.Localize());
                _MapAction.Add((int)Action.A03_DisableToggle, ActionKeys.A03_DisableToggle.Localize());
                _MapAction.Add((int)Action.A04_DisableToggleTimeout, ActionKeys.A04_DisableToggleTimeout.Localize());
                _MapAction.Add((int)Action.A05_ForceOnOn, ActionKeys.A05_ForceOnOn.Localize());
                _MapAction.Add((int)Action.A06_ForceOnOff, ActionKeys.A06_ForceOnOff.Localize());
                _MapAction.Add((int)Action.A07_ForceOnToggle, ActionKeys.A07_ForceOnToggle.Localize());
                _MapAction.Add((int)Action.A08_ForceOffOn, ActionKeys.A08_ForceOffOn.Localize());
                _MapAction.Add((int)Action.A09_ForceOffOff, ActionKeys.A09_ForceOffOff.Localize());
                _MapAction.Add((int)Action.A10_ForceOffToggle, ActionKeys.A10_ForceOffToggle.Localize());
            }
            return _MapAction;
        }

        /// <summary>
        /// A non-null ActionInt command overrides act, so act is used only when cmd is null or some
        /// other BaseAction type. Example: act 3 with no command gives the A02_DisableOff text,
        /// while act 12 is not in the map and gives String.Empty.
        /// </summary>
        public static String GetActionString(int act = 0, BaseAction cmd = null)
        {
            Action action = (Action)act;

            if (cmd != null)
            {
                if (cmd is ActionInt)
                {
                    action = (Action)(cmd as ActionInt).Action;
                }
            }

            // GetMapAction assigns the static field itself, so its return value is not needed
            // here.
            if (_MapAction == null) GetMapAction();

            if (_MapAction.ContainsKey((int)action))
                return _MapAction[(int)action];

            else
                return String.Empty;
        }

        /// <summary>
        /// Creates a new list on every call and stores it in the field. The eleven names follow
        /// Action from A00 to A10, so list index i lines up with Action value i + 1; None has no
        /// entry.
        /// </summary>
        public static IList<String> GetMapActionWebApi()
        {
            _MapActionWebApi = new List<String>();

            _MapActionWebApi.Add("DisableOn");
            _MapActionWebApi.Add("DisableOnTimeout");
            _MapActionWebApi.Add("DisableOff");
            _MapActionWebApi.Add("DisableOnOffToggle");
            _MapActionWebApi.Add("DisableOnOffToggleTimeout");

            _MapActionWebApi.Add("ForceNightOn");
            _MapActionWebApi.Add("ForceNightOnRemove");
            _MapActionWebApi.Add("ForceNightOnOffToggle");
            _MapActionWebApi.Add("ForceDayOn");
            _MapActionWebApi.Add("ForceDayOnRemove");
            _MapActionWebApi.Add("ForceDayOnOffToggle");

            return _MapActionWebApi;
        }

        /// <summary>
        /// State texts come from casting the StateKeys members to String, not from Localize as in
        /// the action and flag maps.
        /// </summary>
        public static IDictionary<int, String> GetMapState()
        {
            if (_MapState == null)
            {
                _MapState = new Dictionary<int, String>();

                _MapState.Add((int)State.S01_Day, (String)StateKeys.S01_Day);
                _MapState.Add((int)State.S02_Nigh, (String)StateKeys.S02_Night);
                _MapState.Add((int)State.S03_Error, (String)StateKeys.S03_Error);
                _MapState.Add((int)State.S04_DayDisabled, (String)StateKeys.S04_DayDisabled);
                _MapState.Add((int)State.S05_NightDisabled, (String)StateKeys.S05_NightDisabled);
                _MapState.Add((int)State.S06_ForceNight, (String)StateKeys.S06_ForceNight);
                _MapState.Add((int)State.S07_ForceDay, (String)StateKeys.S07_ForceDay);
            }
            return _MapState;
        }

        /// <summary>
        /// An unknown state falls back to its number as text; 0, for example, gives "0" because
        /// State has no zero member.
        /// </summary>
        public static String GetStateString(int state)
        {
            if (_MapState == null) GetMapState();

            if (_MapState.ContainsKey(state))
                return _MapState[state];
            else
                return state.ToString();
        }

        /// <summary>
        /// Keyed by single StateBit values only, so a combined value such as 0x03 (Day and Night)
        /// has no entry and would have to be split into bits first.
        /// </summary>
        public static IDictionary<int, String> GetMapStateBit()
        {
            if (_MapStateBit == null)
            {
                _MapStateBit = new Dictionary<int, String>();

                _MapStateBit.Add((int)StateBit.A01_Day, (String)StateKeys.S01_Day);
                _MapStateBit.Add((int)StateBit.A02_Night, (String)StateKeys.S02_Night);
                _MapStateBit.Add((int)StateBit.A03_Error, (String)StateKeys.S03_Error);
                _MapStateBit.Add((int)StateBit.A04_DayDisabled, (String)StateKeys.S04_DayDisabled);
                _MapStateBit.Add((int)StateBit.A05_NightDisabled, (String)StateKeys.S05_NightDisabled);
                _MapStateBit.Add((int)StateBit.A06_ForceNight, (String)StateKeys.S06_ForceNight);
                _MapStateBit.Add((int)StateBit.A07_ForceDay, (String)StateKeys.S07_ForceDay);
            }
            return _MapStateBit;
        }

        /// <summary>
        /// Flag texts come from localized LiveIcon keys, except OutputState, which has fixed text;
        /// FlagEnum.None has no entry.
        /// </summary>
        public static IDictionary<int, String> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, String>();

                _MapFlag.Add((int)FlagEnum.DayNight, LiveIcon.Day.Localize());
                _MapFlag.Add((int)FlagEnum.Error, LiveIcon.Error.Localize());
                _MapFlag.Add((int)FlagEnum.Disable, LiveIcon.Disable.Localize());
                _MapFlag.Add((int)FlagEnum.NightForced, LiveIcon.ForceNight.Localize());
                _MapFlag.Add((int)FlagEnum.DayForced, LiveIcon.ForceDay.Localize());
                _MapFlag.Add((int)FlagEnum.TimerDisableLive, LiveIcon.TimerDisable.Localize());
                _MapFlag.Add((int)FlagEnum.OutputState, "Internal flag");
            }
            return _MapFlag;
        }

        /// <summary>
        /// Looks up exactly one value: 0x01 gives the DayNight text, while a combination such as
        /// 0x03, or zero, is not a key and comes back as "3" or "0".
        /// </summary>
        public static String GetFlagString(int flag)
        {
            if (_MapFlag == null) GetMapFlag();

            if (_MapFlag.ContainsKey(flag))
                return _MapFlag[flag];
            else
                return flag.ToString();
        }

        /// <summary>
        /// Return an initialized link to the command push
        /// </summary>
        /// <returns>Link object.</returns>
        public static BaseLink GeDefaultLinkCommandPush()
        {
            // Each call returns a new LinkPush: a click sends A00_DisableOn, while the rising
            // edge, long press and very long press send None.
            LinkPush link = new LinkPush();
            link.Inverted = false;
            link.Rising = new ActionInt((int)Action.None);
            link.Click = new ActionInt((int)Action.A00_DisableOn);
            link.Long = new ActionInt((int)Action.None);
            link.VeryLong = new ActionInt((int)Action.None);
            return link;
        }

        /// <summary>
        /// Return an initialized link to the command switch
        /// </summary>
        /// <returns>Link object.</returns>
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            // A new LinkSwitch, not inverted, whose rising edge sends A08_ForceOffOn and whose
            // falling edge sends A09_ForceOffOff.
            LinkSwitch link = new LinkSwitch();
            link.Inverted = false;
            link.Rising = new ActionInt((int)Action.A08_ForceOffOn);
            link.Falling = new ActionInt((int)Action.A09_ForceOffOff);
            return link;
        }

        /// <summary>
        /// Return an initialized link to the command value
        /// </summary>
        /// <returns>Link object.</returns>
        public static BaseLink GeDefaultLinkCommandValue()
        {
            // Same rising and falling actions as the switch default; Inverted is left at whatever
            // LinkValue's constructor sets.
            LinkValue link = new LinkValue();
            link.Rising = new ActionInt((int)Action.A08_ForceOffOn);
            link.Falling = new ActionInt((int)Action.A09_ForceOffOff);
            return link;
        }

        /// <summary>
        /// Return an initialized list of local feedbacks
        /// </summary>
        /// <returns>List of feedback items.</returns>
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks()
        {
            // Returns a new list with a single feedback item keyed on the StateBit.A02_Night
            // value, 0x02.
            List<FeedbackItem> fbiList = new List<FeedbackItem>();

            fbiList.Add(new FeedbackItem((int)StateBit.A02_Night, 3));

           return fbiList;
        }

        /// <summary>
        /// Return an initialized link to the digital output
        /// </summary>
        /// <returns>Link object.</returns>
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            // A new LinkOutput on which only Inverted is set, to false.
            LinkOutput link = new LinkOutput();
            link.Inverted = false;
            return link;
        }
    }
}
