/*
 * Maps the timer-recycle function's numeric action, state and flag codes to display strings, and
 * builds its default link and feedback settings. The action, state, state-bit and flag maps are
 * built on first use and cached in static fields. The string lookups fill the cache first when it
 * is null. A missing action code gives an empty string, while a missing state or flag code gives
 * the number's own text. The web API name list is rebuilt on every call. Default links wrap Action
 * values in ActionInt, and default feedbacks pair each State value with 0 or 1.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle
{
    public static class TimerRecycleEnum
    {
        /// <summary>
        /// Cache behind GetMapAction and GetActionTxt. It stays null until one of them first runs.
        /// </summary>
        static IDictionary<int,string> _MapAction;

        /// <summary>
        /// Values 0 to 8 are the keys of the action map. The eight non-None values are in the same
        /// order as the eight names in GetMapActionWebApi, so value n sits at list index n - 1.
        /// </summary>
        public enum Action
        {
            None = 0,
            A00Start = 1,
            A01Stop = 2,
            A02StartStop = 3,
            A03Pause = 4,
            A04Restore = 5,
            A05PauseRestore = 6,
            A06SetOutOn = 7 ,
            A07SetOutOff = 8

        }

        /// <summary>
        /// Holds only the list made by the latest GetMapActionWebApi call and is overwritten on
        /// each call.
        /// </summary>
        static IList<string> _MapActionWebApi;
        /// <summary>
        /// Cache behind GetMapState and GetStateString.
        /// </summary>
        static IDictionary<int, string> _MapSstate;

        /// <summary>
        /// The dictionary is built only while the field is null. Every later call returns the same
        /// instance, so a caller that edits it also changes what GetActionTxt returns.
        /// </summary>
        public static IDictionary<int,string> GetMapAction()
        {
            if (_MapAction == null)
            {
                _MapAction = new Dictionary<int, string>();

                // Key 0 (Action.None) maps to an empty string, so None gives empty text through
                // the map as well as through the fallback.
                _MapAction.Add(0, string.Empty);
                _MapAction.Add(1, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit00Start);
                _MapAction.Add(2, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit01Stop);
                _MapAction.Add(3, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit02ToggleStartStop);
                _MapAction.Add(4, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit03Pause);
                _MapAction.Add(5, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit04Restore);
                _MapAction.Add(6, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit05TogglePauseRestore);
                _MapAction.Add(7, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit06SetOutOn);
                _MapAction.Add(8, FENTATIA.Localization.Keys.Function.Timer.Actions.Bit07SetOutOff);
            }

            return _MapAction;
        }

        /// <summary>
        /// The code starts from act. If cmd is an ActionInt, its Action replaces act; any other
        /// BaseAction, or null, leaves act as it is. For example, GetActionTxt(1, new ActionInt(3))
        /// returns the Bit02ToggleStartStop entry. A code outside 0 to 8, such as 12, returns
        /// string.Empty.
        /// </summary>
        public static string GetActionTxt(int act = 0, BaseAction cmd = null)
        {
            Action cact = (Action)act;

            if (cmd != null)
            {
                ActionInt ai = cmd as ActionInt;

                if (ai != null)
                {
                    cact = (Action)ai.Action;
                }
            }


            // The field is read directly below, so it must be filled first; GetMapAction stores
            // its result in the field.
            if (_MapAction == null)
            {
                GetMapAction();
            }

            if (_MapAction.ContainsKey((int)cact))
            {
                return _MapAction[(int)cact];
            }

            return string.Empty;
        }

        /// <summary>
        /// A new list is built on every call and also assigned to the static field, which replaces
        /// the previous list.
        /// </summary>
        public static IList<string> GetMapActionWebApi()
        {
            _MapActionWebApi = new List<string>();

            _MapActionWebApi.Add("Start");
            _MapActionWebApi.Add("Stop");
            _MapActionWebApi.Add("ToggleStartStop");
            _MapActionWebApi.Add("Pause");
            _MapActionWebApi.Add("Restore");
            _MapActionWebApi.Add("TogglePauseRestore");
            _MapActionWebApi.Add("SetOn");
            _MapActionWebApi.Add("SetOff");

            return _MapActionWebApi;
        }


        /// <summary>
        /// Values 1 to 6 are the keys of GetMapState and are used by GetDefaultLinkFeedbacks. There
        /// is no zero member.
        /// </summary>
        public enum State
        {
            S01_NotActiveOff = 1,
            S02_NotActiveOn = 2,
            S03_RunningOff = 3,
            S04_RunningOn = 4,
            S05_PausedOff = 5,
            S06_PausedOn = 6
        }


        /// <summary>
        /// Each State n has the bit 1 &lt;&lt; (n - 1). For example, S04_RunningOn = 4 becomes
        /// 0x08. GetMapStateBit uses these bit values as its keys.
        /// </summary>
        [Flags]
        public enum StateBit
        {
            None = 0,
            B00_NotActiveOff = 0x01,
            B01_NotActiveOn = 0x02,
            B02_RunningOff = 0x04,
            B03_RunningOn = 0x08,
            B04_PausedOff = 0x10,
            B05_PausedOn = 0x20
        }

        /// <summary>
        /// Single-bit flags; the keys 1, 2, 4, 8 and 16 in GetMapFlag follow these members in
        /// order.
        /// </summary>
        [Flags]
        public enum FlagEnum
        {
            None = 0,
            OutputState = 0x01,
            TimeOffRunning = 0x02,
            TimeOnRunning = 0x04,
            TimeOffPaused = 0x08,
            TimeOnPaused = 0x10
        }

        static IDictionary<int, string> _MapStateBit;
        static IDictionary<int, string> _MapFlag;

        /// <summary>
        /// Built once in the same way as GetMapAction. Each entry is keyed by the matching State
        /// value.
        /// </summary>
        public static IDictionary<int, string> GetMapState()
        {
            if (_MapSstate == null)
            {
                _MapSstate = new Dictionary<int, string>();

                _MapSstate.Add(1, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S01_NotActiveOff);
                _MapSstate.Add(2, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S02_NotActiveOn);
                _MapSstate.Add(3, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S03_RunningOff);
                _MapSstate.Add(4, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S04_RunningOn);
                _MapSstate.Add(5, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S05_PausedOff);
                _MapSstate.Add(6, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S06_PausedOn);


            }

            return _MapSstate;
        }

        /// <summary>
        /// When the code is not in the map, its decimal text is returned. For example, 7 returns
        /// "7", whereas GetActionTxt returns an empty string.
        /// </summary>
        public static string GetStateString(int state)
        {
            if (_MapSstate == null)
            {
                GetMapState();
            }

            if (_MapSstate.ContainsKey(state))
            {
                return _MapSstate[state];
            }

            return state.ToString();
        }

        /// <summary>
        /// The keys are single powers of two, so a combined mask such as 0x0A (RunningOff |
        /// RunningOn) has no entry. A caller must split the mask into bits before looking each one
        /// up.
        /// </summary>
        public static IDictionary<int, string> GetMapStateBit()
        {
            if (_MapStateBit == null)
            {
                _MapStateBit = new Dictionary<int, string>();

                _MapStateBit.Add(1, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S01_NotActiveOff);
                _MapStateBit.Add(2, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S02_NotActiveOn);
                _MapStateBit.Add(4, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S03_RunningOff);
                _MapStateBit.Add(8, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S04_RunningOn);
                _MapStateBit.Add(16, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S05_PausedOff);
                _MapStateBit.Add(32, FENTATIA.Localization.Keys.Function.Timer.Recycle.State.S06_PausedOn);


            }

            return _MapStateBit;
        }

        /// <summary>
        /// Unlike the other maps, each value here is the result of Localize() at the first build.
        /// That text is cached and is not computed again on later calls.
        /// </summary>
        public static IDictionary<int, string> GetMapFlag()
        {
            if (_MapFlag == null)
            {
                _MapFlag = new Dictionary<int, string>();

                 _MapFlag.Add(1, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_On.Localize());
                _MapFlag.Add(2, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_DelayOff.Localize());
                _MapFlag.Add(4, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_DelayOn.Localize());
                _MapFlag.Add(8, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_PauseDelayOff.Localize());
                _MapFlag.Add(16, Localization.Keys.Function.Timers.Live.IconTooltip.Icon_PauseDelayOn.Localize());
             }

            return _MapFlag;
        }

        /// <summary>
        /// Only exact single-flag values match. For example, 5 (OutputState | TimeOnRunning) has no
        /// entry, so the method returns "5".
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
        /// In the push link only Click is given an action (toggle start/stop). Rising, Long and
        /// VeryLong are set to None.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandPush()
        {
            LinkPush def = new LinkPush();

            def.Inverted = false;
            
            def.Rising =  new ActionInt((int)TimerRecycleEnum.Action.None);
            def.Click = new ActionInt((int)TimerRecycleEnum.Action.A02StartStop);
            def.Long = new ActionInt((int)TimerRecycleEnum.Action.None);
            def.VeryLong = new ActionInt((int)TimerRecycleEnum.Action.None);

            return def;
        }

        /// <summary>
        /// A rising edge starts the timer and a falling edge does nothing.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandSwitch()
        {
            LinkSwitch def = new LinkSwitch();

            def.Inverted = false;
            
            def.Rising = new ActionInt((int)TimerRecycleEnum.Action.A00Start);
            def.Falling = new ActionInt((int)TimerRecycleEnum.Action.None);
            
            return def;
        }

        /// <summary>
        /// Inverted is not set here, unlike the push and switch defaults, so it keeps LinkValue's
        /// own default.
        /// </summary>
        public static BaseLink GeDefaultLinkCommandValue()
        {
            LinkValue def = new LinkValue();
   
            def.Rising = new ActionInt((int)TimerRecycleEnum.Action.A00Start);
            def.Falling = new ActionInt((int)TimerRecycleEnum.Action.None);
            
            return def;
        }

        /// <summary>
        /// The second argument is 0 for each …Off state and 1 for each …On state, so the paired
        /// value follows the On/Off half of the state name whether the timer is idle, running or
        /// paused.
        /// </summary>
        public static IList<FeedbackItem> GetDefaultLinkFeedbacks() 
        {
            List<FeedbackItem> re = new List<FeedbackItem>();

            re.Add(new FeedbackItem((int)State.S01_NotActiveOff,0));
            re.Add(new FeedbackItem((int)State.S02_NotActiveOn, 1));
            re.Add(new FeedbackItem((int)State.S03_RunningOff, 0));
            re.Add(new FeedbackItem((int)State.S04_RunningOn, 1));
            re.Add(new FeedbackItem((int)State.S05_PausedOff, 0));
            re.Add(new FeedbackItem((int)State.S06_PausedOn, 1));

            return re;
        }

        /// <summary>
        /// Only Inverted is set; no actions or feedbacks are attached.
        /// </summary>
        public static BaseLink GeDefaultLinkOutputDigital()
        {
            LinkOutput def = new LinkOutput();

            def.Inverted = false;
           

            return def;        
        }
    }



}
