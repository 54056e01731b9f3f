/*
 * Builds and caches text legends that list the numeric codes of each function's states, flags,
 * actions and modes. A caller asks GetNote for a NoteEnum key. On the first request, GetNote takes
 * a code-to-text map from that function's enum class and passes it to one of the formatting
 * builders. It stores the resulting NoteItem in a static list, so later requests for the same key
 * return that object. The builders turn map entries into "Label=NN: text" lines and differ in how
 * the number is derived (raw key, key minus one, or bit index of a mask) and in the title suffix.
 * Titles are prefixed with the function's localized default name when a localization key is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization.Interfaces;


namespace FENTATIA.Model.WebApi.Note
{
    /// <summary>
    /// Static holder, so every caller shares one cache and one set of builders. Nothing here clears
    /// the cache, so a legend built once stays for as long as the type stays loaded.
    /// </summary>
    public static class Note
    {
        #region Enumerados

        /// <summary>
        /// Keys that choose which legend GetNote builds. Every value is written out, so adding a
        /// member does not renumber the others. GetNote matches on the member, and its cache
        /// compares each stored NoteItem's Key with the requested member.
        /// </summary>
        public enum NoteEnum
        {
            /// <summary>
            /// None makes GetNote return null at once, before the cache is created, so a
            /// default-initialised NoteEnum never produces or stores a legend.
            /// </summary>
            None = 0,


            /// <summary>
            /// Members from 100 upward come in blocks per function, usually State, Flag and Action
            /// in that order. The builder used for a State or Flag member depends on the function:
            /// for example, FxAlarmState goes through GetNoteEnum while FxAstronomicalClockState
            /// goes through GetNoteState.
            /// </summary>
            FxAlarmState = 100,
            FxAlarmFlag = 101,
            FxAlarmAction = 102,
            FxAstronomicalClockState = 103,
            FxAstronomicalClockFlag = 104,
            FxAstronomicalClockAction = 105,
            FxCalendarState = 106,
            FxCalendarFlag = 107,
            FxCalendarAction = 108,
            FxCarHeatingState = 109,
            FxCarHeatingFlag = 110,
            FxCarHeatingAction = 111,
            FxComparatorState = 112,
            FxComparatorFlag = 113,
            FxComparatorAction = 114,
            /// <summary>
            /// FxComparatorInputMode is the only member routed to GetNoteInputMode, which gives
            /// lines such as "Mode=01: text".
            /// </summary>
            FxComparatorInputMode = 115,
            FxCounterState = 116,
            FxCounterFlag = 117,
            FxCounterAction = 118,
            FxCounterAlarmState = 119,
            FxCounterAlarmFlag = 120,
            FxCounterAlarmAction = 121,
            FxCounterAlarmTimeUnit = 122,
            FxCounterAlarmStateLamp = 123,
            FxCounterAlarmContrlMode = 124,
            /// <summary>
            /// HourCounter has five members, adding time-unit and lamp-state legends to the usual
            /// three; GetNote builds all five with GetNoteEnum, GetNoteBit or the web API action
            /// list.
            /// </summary>
            FxHourCounterState = 125,
            FxHourCounterFlag = 126,
            FxHourCounterAction = 127,
            FxHourCounterTimeUnit = 128,
            FxHourCounterStateLamp = 129,
            /// <summary>
            /// The intruder and siren members take their title prefixes from localization keys
            /// nested under Function.Alarm in GetNote.
            /// </summary>
            FxIntruderMainState = 130,
            FxIntruderMainFlag = 131,
            FxIntruderMainAction = 132,
            FxIntruderZoneState = 133,
            FxIntruderZoneFlag = 134,
            FxIntruderZoneAction = 135,
            FxIntruderZoneStateLamp = 136,
            /// <summary>
            /// The Math and Multigate ConfigFlag members go through GetNoteConfigFlag.
            /// FxTemperatureZoneConfigFlag below is built with GetNoteBit instead, so its title
            /// text differs even though the lines have the same form.
            /// </summary>
            FxMathConfigFlag = 137,
            FxMathState = 138,
            FxMathFlag = 139,
            FxMathAction = 140,
            FxMultigateConfigFlag = 141,
            FxMultigateState = 142,
            FxMultigateFlag = 143,
            FxMultigateAction = 144,
            /// <summary>
            /// FxMultigateFormulaState is the only member routed to GetNoteFormulaState.
            /// </summary>
            FxMultigateFormulaState = 145,
            FxSirenState = 146,
            FxSirenFlag = 147,
            FxSirenAction = 148,
            FxSwitchState = 149,
            FxSwitchFlag = 150,
            FxSwitchAction = 151,
            /// <summary>
            /// TemperatureZone has the largest block, 152 to 167. Apart from its flag legends and
            /// the action list, every member here becomes a raw-key legend through GetNoteEnum,
            /// each with its own field label.
            /// </summary>
            FxTemperatureZoneConfigFlag = 152,
            FxTemperatureZoneState = 153,
            FxTemperatureZoneFlag = 154,
            FxTemperatureZoneAction = 155,
            FxTemperatureZoneDisable = 156,
            FxTemperatureZoneSpSel = 157,
            FxTemperatureZoneFanMode = 158,
            FxTemperatureZoneCntrlState = 159,
            FxTemperatureZoneCntrlFlag = 160,
            FxTemperatureZoneStateSp = 161,
            FxTemperatureZoneAuxState = 162,
            FxTemperatureZoneFanState = 163,
            FxTemperatureZoneCntrlMode = 164,
            FxTemperatureZoneAuxAction = 165,
            FxTemperatureZoneFanSpeedNumber = 166,
            FxTemperatureZoneSafeMode = 167,
            FxTimerDelayState = 168,
            FxTimerDelayFlag = 169,
            FxTimerDelayAction = 170,
            FxTimerIntervalState = 171,
            FxTimerIntervalFlag = 172,
            FxTimerIntervalAction = 173,
            FxTimerRecycleState = 174,
            FxTimerRecycleFlag = 175,
            FxTimerRecycleAction = 176,
            /// <summary>
            /// Resolution is not tied to any function. Its case passes a null localization key, so
            /// the title is just "Resolution values" with no name prefix.
            /// </summary>
            Resolution = 177,
            /// <summary>
            /// Numbering continues past Resolution, and the blocks from here on still keep each
            /// function's members next to each other. The case order inside GetNote does not follow
            /// these numbers.
            /// </summary>
            FxTemperatureSystemState = 178,
            FxTemperatureSystemFlag = 179,
            FxTemperatureSystemAction = 180,
            FxTemperatureSystemAlgorithmState = 181,
            FxTemperatureSystemPumpState = 182,
            /// <summary>
            /// The AnalogOutput10V block uses the plural "Flags" in its member name; its case still
            /// uses GetNoteBit with the "Flag bit status" title.
            /// </summary>
            FxAnalogOutput10VState = 183,
            FxAnalogOutput10VFlags = 184,
            FxAnalogOutput10VAction = 185,
            /// <summary>
            /// FxSequenceNewStartWorkMode adds a fourth Sequence legend whose lines use the label
            /// "Start work mode".
            /// </summary>
            FxSequenceState = 186,
            FxSequenceFlag = 187,
            FxSequenceAction = 188,
            FxSequenceNewStartWorkMode = 189,
            /// <summary>
            /// The three Dct output kinds use matching State, Flags and Action members, and each
            /// block is handled the same way in GetNote.
            /// </summary>
            FxDctOutputAnalogState = 190,
            FxDctOutputAnalogFlags = 191,
            FxDctOutputAnalogAction = 192,
            FxDctOutputDigitalState = 193,
            FxDctOutputDigitalFlags = 194,
            FxDctOutputDigitalAction = 195,
            FxSmartCalendarState = 196,
            FxSmartCalendarFlag = 197,
            FxSmartCalendarAction = 198,
            FxDctOutputMultistateState = 199,
            FxDctOutputMultistateFlags = 200,
            FxDctOutputMultistateAction = 201,
            /// <summary>
            /// The Motor block adds digital, disable, rain and automation legends to State, Flags
            /// and Action. GetNote builds the extras with GetNoteEnum, except the disable flags,
            /// which go through GetNoteBit.
            /// </summary>
            FxMotorState = 202,
            FxMotorFlags = 203,
            FxMotorAction = 204,
            FxMotorDigitalAction = 205,
            FxMotorDisableAction = 206,
            FxMotorDisableFlags = 207,
            FxMotorRainStates = 208,
            FxMotorAutomationStates = 209,
            /// <summary>
            /// The SmartLight block is the longest, 210 to 224, with several state and action
            /// legends. Each of its members has its own case, so each is cached as a separate
            /// NoteItem.
            /// </summary>
            FxSmartLightState = 210,
            FxSmartLightFlags = 211,
            FxSmartLightFlagsDis = 212,
            FxSmartLightEsStates = 213,
            FxSmartLightRoomStates = 214,
            FxSmartLightOccupancyStates = 215,
            FxSmartLightOutdoorStates = 216,
            FxSmartLightSequenceStates = 217,
            FxSmartLightBasicAction = 218,
            FxSmartLightBasicActionScenes = 219,
            FxSmartLightDigitalAction = 220,
            FxSmartLightDisableAction = 221,
            FxSmartLightDisableFlags = 222,
            FxSmartLightConstantModeAction = 223,
            /// <summary>
            /// Last member. Every named member from 100 to 224 has a case in GetNote, so only None,
            /// or a number cast to NoteEnum that matches no member, makes GetNote return null.
            /// </summary>
            FxSmartLightTcModeAction = 224,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Cache of built legends, searched by NoteItem.Key. It is null until the first non-None
        /// call to GetNote. Entries are only appended, never replaced or removed, and the
        /// front-to-back scan means an earlier entry for a key would always win. None is never
        /// stored, so the 125 members from 100 to 224 are the only keys that can appear.
        /// </summary>
        private static IList<NoteItem> _repository;

        #endregion

        #region Functions

        /// <summary>
        /// Returns the legend for key, building it only on the first request. It rejects None,
        /// makes sure the cache exists and returns a cached item on a hit. Otherwise it sends the
        /// key through the switch to a builder with the function's map, label and title, then
        /// stores and returns the result. Map getters and Localize run only on a miss, so the title
        /// text fixed at that first build is what every later caller sees.
        /// </summary>
        public static NoteItem GetNote(NoteEnum key)
        {
            // Checked before the cache is touched, so a None request never creates the list and
            // never stores a null entry.
            if (key == NoteEnum.None) return null;

            // Lazy creation of the shared cache; it happens on the first request for any key other
            // than None.
            if (_repository == null) _repository = new List<NoteItem>();

            // FirstOrDefault returns the first stored item whose Key equals the requested member,
            // or null when nothing matches.
            var note = _repository.FirstOrDefault(o => o.Key == key);
            // A hit returns the stored instance without calling any map getter or Localize again.
            if (note != null) return note;

            // Each case pairs the key with its function's map getter and localization key, and
            // chooses the builder that sets the line label and title. If no case matches, note
            // stays null; as long as every named member has a case, that happens only for numbers
            // that are not members.
            switch (key)
            {
                // For Alarm, GetNoteEnum with field "State" and title "State values" gives the
                // same text GetNoteState would: lines such as "State=03: text" under the title
                // "name - State values", because the localization key is passed.
                case NoteEnum.FxAlarmState:
                    note = GetNoteEnum(NoteEnum.FxAlarmState, FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
                    break;
                // GetNoteBit with field "Bit" turns each mask key into its bit index. The title
                // ends in "Flag bit status", while the GetNoteFlag cases below end in "Flag
                // values".
                case NoteEnum.FxAlarmFlag:
                    note = GetNoteBit(NoteEnum.FxAlarmFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
                    break;
                // Action legends take a ready list of strings from GetMapActionWebApi, and the
                // builder copies them unchanged, so the format of action lines is set by the enum
                // class, not here.
                case NoteEnum.FxAlarmAction:
                    note = GetNoteActionWebApi(NoteEnum.FxAlarmAction, FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
                    break;

                // Cases are grouped by function in roughly alphabetical order, not by enum value;
                // AnalogOutput10V (183 to 185) appears here. The switch matches by member, so
                // where a case sits has no effect.
                case NoteEnum.FxAnalogOutput10VState:
                    note = GetNoteEnum(NoteEnum.FxAnalogOutput10VState, FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
                    break;
                case NoteEnum.FxAnalogOutput10VFlags:
                    note = GetNoteBit(NoteEnum.FxAnalogOutput10VFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
                    break;
                case NoteEnum.FxAnalogOutput10VAction:
                    note = GetNoteActionWebApi(NoteEnum.FxAnalogOutput10VAction, FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
                    break;

                // AstronomicalClock uses the fixed-label builders GetNoteState and GetNoteFlag, so
                // its titles end in "State values" and "Flag values" and its lines begin "State="
                // and "Bit=".
                case NoteEnum.FxAstronomicalClockState:
                    note = GetNoteState(NoteEnum.FxAstronomicalClockState, FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapState(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
                    break;
                case NoteEnum.FxAstronomicalClockFlag:
                    note = GetNoteFlag(NoteEnum.FxAstronomicalClockFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
                    break;
                case NoteEnum.FxAstronomicalClockAction:
                    note = GetNoteActionWebApi(NoteEnum.FxAstronomicalClockAction, FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
                    break;
                // Calendar follows the same GetNoteEnum, GetNoteBit and action-list pattern as
                // Alarm, so its titles end in "State values" and "Flag bit status".
                case NoteEnum.FxCalendarState:
                    note = GetNoteEnum(NoteEnum.FxCalendarState, FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
                    break;
                case NoteEnum.FxCalendarFlag:
                    note = GetNoteBit(NoteEnum.FxCalendarFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
                    break;
                case NoteEnum.FxCalendarAction:
                    note = GetNoteActionWebApi(NoteEnum.FxCalendarAction, FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar.CalendarEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
                    break;
                // CarHeating, Comparator and Counter use GetNoteState and GetNoteFlag, like
                // AstronomicalClock.
                case NoteEnum.FxCarHeatingState:
                    note = GetNoteState(NoteEnum.FxCarHeatingState, FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetMapState(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
                    break;
                case NoteEnum.FxCarHeatingFlag:
                    note = GetNoteFlag(NoteEnum.FxCarHeatingFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
                    break;
                case NoteEnum.FxCarHeatingAction:
                    note = GetNoteActionWebApi(NoteEnum.FxCarHeatingAction, FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating.CarHeatingEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
                    break;
                case NoteEnum.FxComparatorState:
                    note = GetNoteState(NoteEnum.FxComparatorState, FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
                    break;
                case NoteEnum.FxComparatorFlag:
                    note = GetNoteFlag(NoteEnum.FxComparatorFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
                    break;
                case NoteEnum.FxComparatorAction:
                    note = GetNoteActionWebApi(NoteEnum.FxComparatorAction, FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
                    break;
                // Comparator has an extra input-mode legend with "Mode=" lines and an "Input Mode
                // values" title.
                case NoteEnum.FxComparatorInputMode:
                    note = GetNoteInputMode(NoteEnum.FxComparatorInputMode, FENTATIA.ObjectModel.OptionModels.Functions.FnComparator.ComparatorEnum.GetMapInputMode(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
                    break;
                case NoteEnum.FxCounterState:
                    note = GetNoteState(NoteEnum.FxCounterState, FENTATIA.ObjectModel.OptionModels.Functions.FnCounter.CounterEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
                    break;
                case NoteEnum.FxCounterFlag:
                    note = GetNoteFlag(NoteEnum.FxCounterFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnCounter.CounterEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
                    break;
                case NoteEnum.FxCounterAction:
                    note = GetNoteActionWebApi(NoteEnum.FxCounterAction, FENTATIA.ObjectModel.OptionModels.Functions.FnCounter.CounterEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
                    break;
                // CounterAlarm has six legends. Apart from the flags and the action list, all use
                // GetNoteEnum with raw keys.
                case NoteEnum.FxCounterAlarmState:
                    note = GetNoteEnum(NoteEnum.FxCounterAlarmState, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                case NoteEnum.FxCounterAlarmFlag:
                    note = GetNoteBit(NoteEnum.FxCounterAlarmFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                case NoteEnum.FxCounterAlarmAction:
                    note = GetNoteActionWebApi(NoteEnum.FxCounterAlarmAction, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                // The time-unit legend uses the label "Val", so a key of 1 gives "Val=01: text"
                // under the title "name - Time Unit values".
                case NoteEnum.FxCounterAlarmTimeUnit:
                    note = GetNoteEnum(NoteEnum.FxCounterAlarmTimeUnit, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapTimeUnit(), "Val", "Time Unit values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                // Lamp states are labelled "Lamp", so key 2 gives "Lamp=02: text".
                case NoteEnum.FxCounterAlarmStateLamp:
                    note = GetNoteEnum(NoteEnum.FxCounterAlarmStateLamp, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                // The member is spelled FxCounterAlarmContrlMode while its map comes from
                // GetMapControlMode; this case is where the two are tied together.
                case NoteEnum.FxCounterAlarmContrlMode:
                    note = GetNoteEnum(NoteEnum.FxCounterAlarmContrlMode, FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapControlMode(), "Mode", "Control Mode values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
                    break;
                // The three Dct output kinds (analog, digital, multistate) each use GetNoteEnum
                // for state, GetNoteBit for flags and the web API list for actions.
                case NoteEnum.FxDctOutputAnalogState:
                    note = GetNoteEnum(NoteEnum.FxDctOutputAnalogState, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputAnalogFlags:
                    note = GetNoteBit(NoteEnum.FxDctOutputAnalogFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputAnalogAction:
                    note = GetNoteActionWebApi(NoteEnum.FxDctOutputAnalogAction, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputDigitalState:
                    note = GetNoteEnum(NoteEnum.FxDctOutputDigitalState, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputDigitalFlags:
                    note = GetNoteBit(NoteEnum.FxDctOutputDigitalFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputDigitalAction:
                    note = GetNoteActionWebApi(NoteEnum.FxDctOutputDigitalAction, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputMultistateState:
                    note = GetNoteEnum(NoteEnum.FxDctOutputMultistateState, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputMultistateFlags:
                    note = GetNoteBit(NoteEnum.FxDctOutputMultistateFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
                    break;
                case NoteEnum.FxDctOutputMultistateAction:
                    note = GetNoteActionWebApi(NoteEnum.FxDctOutputMultistateAction, FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
                    break;
                // HourCounter legends take their prefix from the HourCounting localization key, so
                // this case is where the enum class and the localization entry meet under
                // different names.
                case NoteEnum.FxHourCounterState:
                    note = GetNoteEnum(NoteEnum.FxHourCounterState, FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
                    break;
                case NoteEnum.FxHourCounterFlag:
                    note = GetNoteBit(NoteEnum.FxHourCounterFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
                    break;
                case NoteEnum.FxHourCounterAction:
                    note = GetNoteActionWebApi(NoteEnum.FxHourCounterAction, FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
                    break;
                case NoteEnum.FxHourCounterTimeUnit:
                    note = GetNoteEnum(NoteEnum.FxHourCounterTimeUnit, FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum.GetMapTimeUnit(), "Val", "Time Unit values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
                    break;
                case NoteEnum.FxHourCounterStateLamp:
                    note = GetNoteEnum(NoteEnum.FxHourCounterStateLamp, FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
                    break;
                // IntruderMain, IntruderZone and Siren take localization keys from under
                // Function.Alarm, so their titles carry those nested default names.
                case NoteEnum.FxIntruderMainState:
                    note = GetNoteEnum(NoteEnum.FxIntruderMainState, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
                    break;
                case NoteEnum.FxIntruderMainFlag:
                    note = GetNoteBit(NoteEnum.FxIntruderMainFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
                    break;
                case NoteEnum.FxIntruderMainAction:
                    note = GetNoteActionWebApi(NoteEnum.FxIntruderMainAction, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain.IntruderMainEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
                    break;
                case NoteEnum.FxIntruderZoneState:
                    note = GetNoteEnum(NoteEnum.FxIntruderZoneState, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxIntruderZoneFlag:
                    note = GetNoteBit(NoteEnum.FxIntruderZoneFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxIntruderZoneAction:
                    note = GetNoteActionWebApi(NoteEnum.FxIntruderZoneAction, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
                    break;
                // The zone lamp legend matches the CounterAlarm and HourCounter lamp legends:
                // label "Lamp" and title "Lamp State values".
                case NoteEnum.FxIntruderZoneStateLamp:
                    note = GetNoteEnum(NoteEnum.FxIntruderZoneStateLamp, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
                    break;
                // Math and Multigate config flags go through GetNoteConfigFlag, which reads keys
                // as bit masks and ends the title with "Configuration flag values".
                case NoteEnum.FxMathConfigFlag:
                    note = GetNoteConfigFlag(NoteEnum.FxMathConfigFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum.GetMapConfigFlag(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
                    break;
                case NoteEnum.FxMathState:
                    note = GetNoteState(NoteEnum.FxMathState, FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
                    break;
                case NoteEnum.FxMathFlag:
                    note = GetNoteFlag(NoteEnum.FxMathFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
                    break;
                case NoteEnum.FxMathAction:
                    note = GetNoteActionWebApi(NoteEnum.FxMathAction, FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorState:
                    note = GetNoteState(NoteEnum.FxMotorState, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorFlags:
                    note = GetNoteFlag(NoteEnum.FxMotorFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorAction:
                    note = GetNoteActionWebApi(NoteEnum.FxMotorAction, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                // The motor's extra legends use GetNoteEnum with raw keys labelled "Action" or
                // "State". Only the disable flags below go through GetNoteBit, which turns keys
                // into bit indexes.
                case NoteEnum.FxMotorDigitalAction:
                    note = GetNoteEnum(NoteEnum.FxMotorDigitalAction, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetDigitalCmdMap(), "Action", "Digital automation action", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorDisableAction:
                    note = GetNoteEnum(NoteEnum.FxMotorDisableAction, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetDisableCommandMap(), "Action", "Disable action", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorDisableFlags:
                    note = GetNoteBit(NoteEnum.FxMotorDisableFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetAutomationListMap(), "Bit", "Disable action flags", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorRainStates:
                    note = GetNoteEnum(NoteEnum.FxMotorRainStates, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetRainStatesMap(), "State", "Rain automation state values", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMotorAutomationStates:
                    note = GetNoteEnum(NoteEnum.FxMotorAutomationStates, FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.GetAutomationStatesMap(), "State", "Automation state values", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
                    break;
                case NoteEnum.FxMultigateConfigFlag:
                    note = GetNoteConfigFlag(NoteEnum.FxMultigateConfigFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.GetMapConfigFlag(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
                    break;
                case NoteEnum.FxMultigateState:
                    note = GetNoteState(NoteEnum.FxMultigateState, FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
                    break;
                case NoteEnum.FxMultigateFlag:
                    note = GetNoteFlag(NoteEnum.FxMultigateFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
                    break;
                case NoteEnum.FxMultigateAction:
                    note = GetNoteActionWebApi(NoteEnum.FxMultigateAction, FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
                    break;
                // Multigate's formula states use "State=" lines like GetNoteState but a "Formula
                // State values" title.
                case NoteEnum.FxMultigateFormulaState:
                    note = GetNoteFormulaState(NoteEnum.FxMultigateFormulaState, FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum.GetMapStateFormula(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
                    break;
                case NoteEnum.FxSequenceState:
                    note = GetNoteState(NoteEnum.FxSequenceState, FENTATIA.ObjectModel.OptionModels.Functions.FnSequence.SequenceEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
                    break;
                case NoteEnum.FxSequenceFlag:
                    note = GetNoteFlag(NoteEnum.FxSequenceFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnSequence.SequenceEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
                    break;
                case NoteEnum.FxSequenceAction:
                    note = GetNoteActionWebApi(NoteEnum.FxSequenceAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSequence.SequenceEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
                    break;
                // The start-mode legend uses the multi-word label "Start work mode", so a key of 1
                // gives "Start work mode=01: text".
                case NoteEnum.FxSequenceNewStartWorkMode:
                    note = GetNoteEnum(NoteEnum.FxSequenceNewStartWorkMode, FENTATIA.ObjectModel.OptionModels.Functions.FnSequence.SequenceEnum.GetNewStartWorkModeList(), "Start work mode", "Start work mode values", FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartCalendarState:
                    note = GetNoteState(NoteEnum.FxSmartCalendarState, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.SmartCalendarEnum.GetMapState(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartCalendarFlag:
                    note = GetNoteFlag(NoteEnum.FxSmartCalendarFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.SmartCalendarEnum.GetStateList(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartCalendarAction:
                    note = GetNoteActionWebApi(NoteEnum.FxSmartCalendarAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.SmartCalendarEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
                    break;
                // SmartLight builds many legends from one enum class. Its state-style maps all go
                // through GetNoteState, so they share the "State values" title suffix, and only
                // the key tells them apart in the cache.
                case NoteEnum.FxSmartLightState:
                    note = GetNoteState(NoteEnum.FxSmartLightState, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStates(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightFlags:
                    note = GetNoteFlag(NoteEnum.FxSmartLightFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                // The disabled-flag map is formatted like the normal flags, with each key read as
                // a bit mask.
                case NoteEnum.FxSmartLightFlagsDis:
                    note = GetNoteFlag(NoteEnum.FxSmartLightFlagsDis, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetMapFlagDis(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightEsStates:
                    note = GetNoteState(NoteEnum.FxSmartLightEsStates, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStateEnergySaveMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightRoomStates:
                    note = GetNoteState(NoteEnum.FxSmartLightRoomStates, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStateCompMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightOccupancyStates:
                    note = GetNoteState(NoteEnum.FxSmartLightOccupancyStates, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStateOccupancyMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightOutdoorStates:
                    note = GetNoteState(NoteEnum.FxSmartLightOutdoorStates, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStateCompMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightSequenceStates:
                    note = GetNoteState(NoteEnum.FxSmartLightSequenceStates, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetStateSequenceMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                // Basic actions come as a ready web API list. Scenes, digital, disable,
                // constant-mode and Tc-mode actions below use GetNoteEnum with the label "Action"
                // and raw numeric keys.
                case NoteEnum.FxSmartLightBasicAction:
                    note = GetNoteActionWebApi(NoteEnum.FxSmartLightBasicAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightBasicActionScenes:
                    note = GetNoteEnum(NoteEnum.FxSmartLightBasicActionScenes, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetActionSceneMap(), "Action", "Light action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightDigitalAction:
                    note = GetNoteEnum(NoteEnum.FxSmartLightDigitalAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetDigitalCmdMap(), "Action", "Digital automation action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightDisableAction:
                    note = GetNoteEnum(NoteEnum.FxSmartLightDisableAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetDisableCommandMap(), "Action", "Disable action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                // Disable flags use GetNoteBit, so their map keys are masks; a mask of 4 becomes
                // "Bit=02".
                case NoteEnum.FxSmartLightDisableFlags:
                    note = GetNoteBit(NoteEnum.FxSmartLightDisableFlags, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetDisableFlagsMap(), "Bit", "Disable action flags", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightConstantModeAction:
                    note = GetNoteEnum(NoteEnum.FxSmartLightConstantModeAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetModeCtrlMap(), "Action", "Constant mode action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSmartLightTcModeAction:
                    note = GetNoteEnum(NoteEnum.FxSmartLightTcModeAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightEnum.GetModeTcMap(), "Action", "Tc mode action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
                    break;
                case NoteEnum.FxSirenState:
                    note = GetNoteEnum(NoteEnum.FxSirenState, FENTATIA.ObjectModel.OptionModels.Functions.FnSiren.SirenEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
                    break;
                case NoteEnum.FxSirenFlag:
                    note = GetNoteBit(NoteEnum.FxSirenFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnSiren.SirenEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
                    break;
                case NoteEnum.FxSirenAction:
                    note = GetNoteActionWebApi(NoteEnum.FxSirenAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSiren.SirenEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
                    break;
                case NoteEnum.FxSwitchState:
                    note = GetNoteState(NoteEnum.FxSwitchState, FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
                    break;
                case NoteEnum.FxSwitchFlag:
                    note = GetNoteFlag(NoteEnum.FxSwitchFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
                    break;
                case NoteEnum.FxSwitchAction:
                    note = GetNoteActionWebApi(NoteEnum.FxSwitchAction, FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch.SwitchEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
                    break;
                // This config-flag case uses GetNoteBit rather than GetNoteConfigFlag, so its
                // lines have the same "Bit=NN" form but the title reads "name - Configuration Flag
                // Bits".
                case NoteEnum.FxTemperatureZoneConfigFlag:
                    note = GetNoteBit(NoteEnum.FxTemperatureZoneConfigFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapConfigFlag(), "Bit", "Configuration Flag Bits", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneFlag:
                    note = GetNoteBit(NoteEnum.FxTemperatureZoneFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneAction:
                    note = GetNoteActionWebApi(NoteEnum.FxTemperatureZoneAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                // The remaining TemperatureZone legends, apart from the control flags, use
                // GetNoteEnum with raw keys. The field label ("Disable", "Set", "Mode", "State",
                // "Action", "Value") sets the left side of each line.
                case NoteEnum.FxTemperatureZoneDisable:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneDisable, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapDisable(), "Disable", "Disable automation commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneSpSel:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneSpSel, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapActivateSet(), "Set", "Activate Set point commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneFanMode:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneFanMode, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanMode(), "Mode", "Fan coil commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneCntrlState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneCntrlState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapStateCntrl(), "State", "Control state values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                // Control flags are read as bit masks through GetNoteBit, with the title suffix
                // "Control flag values".
                case NoteEnum.FxTemperatureZoneCntrlFlag:
                    note = GetNoteBit(NoteEnum.FxTemperatureZoneCntrlFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFlagCtrl(), "Bit", "Control flag values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneStateSp:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneStateSp, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapSpState(), "State", "Set Point Selected", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneAuxState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneAuxState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapAuxState(), "State", "Auxiliary Control State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneFanState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneFanState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanState(), "State", "Fan Control State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneCntrlMode:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneCntrlMode, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapControlMode(), "Mode", "Control Mode values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneAuxAction:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneAuxAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapAuxAction(), "Action", "Auxiliary Action values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneFanSpeedNumber:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneFanSpeedNumber, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanSpeedNumber(), "Value", "Fan Speed Number values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureZoneSafeMode:
                    note = GetNoteEnum(NoteEnum.FxTemperatureZoneSafeMode, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetSafeModeList(), "Value", "Safe Mode values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
                    break;
                // TemperatureSystem states come from GetStateList but are formatted like the other
                // GetNoteEnum state legends. The algorithm and pump states follow the same path
                // with their own titles.
                case NoteEnum.FxTemperatureSystemState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureSystemState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureSystemFlag:
                    note = GetNoteBit(NoteEnum.FxTemperatureSystemFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureSystemAction:
                    note = GetNoteActionWebApi(NoteEnum.FxTemperatureSystemAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureSystemAlgorithmState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureSystemAlgorithmState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetAlgorithmMapState(), "State", "Algorithm State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
                    break;
                case NoteEnum.FxTemperatureSystemPumpState:
                    note = GetNoteEnum(NoteEnum.FxTemperatureSystemPumpState, FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetPumpMapState(), "State", "Pump State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
                    break;
                // The three timer kinds share one shape, GetNoteState, GetNoteFlag and the web API
                // list, each prefixed through its own key under Function.Timer.
                case NoteEnum.FxTimerDelayState:
                    note = GetNoteState(NoteEnum.FxTimerDelayState, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay.TimerDelayEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerDelayFlag:
                    note = GetNoteFlag(NoteEnum.FxTimerDelayFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay.TimerDelayEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerDelayAction:
                    note = GetNoteActionWebApi(NoteEnum.FxTimerDelayAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay.TimerDelayEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerIntervalState:
                    note = GetNoteState(NoteEnum.FxTimerIntervalState, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerIntervalFlag:
                    note = GetNoteFlag(NoteEnum.FxTimerIntervalFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerIntervalAction:
                    note = GetNoteActionWebApi(NoteEnum.FxTimerIntervalAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval.TimerIntervalEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerRecycleState:
                    note = GetNoteState(NoteEnum.FxTimerRecycleState, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerRecycleFlag:
                    note = GetNoteFlag(NoteEnum.FxTimerRecycleFlag, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
                    break;
                case NoteEnum.FxTimerRecycleAction:
                    note = GetNoteActionWebApi(NoteEnum.FxTimerRecycleAction, FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapActionWebApi(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
                    break;
                // With a null localization key, GetNoteEnum adds no prefix or separator, so this
                // title is exactly "Resolution values".
                case NoteEnum.Resolution:
                    note = GetNoteEnum(NoteEnum.Resolution, FENTATIA.Common.Resolution.GetMapResolution(), "Resolution", "Resolution values", null);
                    break;
            }

            // Only a built item is stored. A null from an unmatched key is not cached, so such a
            // key runs the switch again on every call. If a map getter or builder throws, the
            // exception leaves GetNote before this line and nothing is stored.
            if (note != null) _repository.Add(note);

            // Returns the instance just stored, so the next call for this key gets this same
            // object from the cache.
            return note;
        }

        /// <summary>
        /// Formats a state map. Each entry becomes "State=NN: text", with the raw key padded to two
        /// digits: key 3 gives "State=03: ...", and key 12 stays "State=12: ...". Lines follow the
        /// map's enumeration order, and the title is the localized name plus " - State values".
        /// </summary>
        public static NoteItem GetNoteState(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            // A new list for each build, filled in the map's enumeration order.
            IList<string> resources = new List<string>();
            // An empty map gives a NoteItem with no lines but still with a title. A null map makes
            // foreach throw a NullReferenceException, which GetNote passes on without caching
            // anything.
            foreach (var item in map)
            {
                // PadLeft only pads and never truncates: 7 becomes "07", 123 stays "123", and a
                // negative key such as -1 is already two characters and stays "-1".
                resources.Add($@"State={item.Key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            // Localize is called with a null argument. When iLoc itself is null the prefix is
            // empty, but the separator below is still written, so the title would start with " -
            // ".
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // The suffix is fixed here, unlike GetNoteEnum, where the caller supplies the whole
            // title text.
            return new NoteItem(key, resources, $"{pre} - State values");
        }

        /// <summary>
        /// Formats a flag map whose keys are bit masks, printing the bit position instead of the
        /// mask. A mask of 1 gives "Bit=00", 4 gives "Bit=02" and 16 gives "Bit=04". The title
        /// suffix is " - Flag values".
        /// </summary>
        public static NoteItem GetNoteFlag(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Math.Log(x, 2) returns the base-2 logarithm as a double, and the cast truncates
                // toward zero. A key that is more than one bit, such as 6 (log about 2.58), is
                // therefore shown as bit 2. For 0, Math.Log returns negative infinity, and
                // converting that to int gives no bit index.
                int item_key = (int)System.Math.Log(item.Key, 2);
                // The padded index, not the mask, appears in the line, so a mask of 16 reads
                // "Bit=04: text".
                resources.Add($@"Bit={item_key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // Same title rule as GetNoteState: the separator is always written, even when the
            // prefix is empty.
            return new NoteItem(key, resources, $"{pre} - Flag values");
        }

        /// <summary>
        /// Same shape as GetNoteState but with the label "Action" and the title suffix " - Action
        /// values". The key is printed as it is, so key 2 gives "Action=02: text".
        /// </summary>
        public static NoteItem GetNoteAction(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Keys are used directly, with no mask-to-index conversion.
                resources.Add($@"Action={item.Key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            return new NoteItem(key, resources, $"{pre} - Action values");
        }

        /// <summary>
        /// Turns 1-based keys into 0-based bit numbers by subtracting one, so key 1 prints as
        /// "Bit=00" and key 10 as "Bit=09". Unlike the Log-based builders, it does not read the key
        /// as a mask.
        /// </summary>
        public static NoteItem GetNoteActionBit(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // A key of 0 yields -1, which PadLeft leaves as "-1". A key of 1 yields 0, which
                // becomes "00".
                int item_key = item.Key - 1;
                resources.Add($@"Bit={item_key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // Shares the " - Action values" suffix with GetNoteAction, so only the line labels
            // tell the two legends apart.
            return new NoteItem(key, resources, $"{pre} - Action values");
        }

        /// <summary>
        /// Uses the same mask-to-index conversion as GetNoteFlag (mask 16 prints "Bit=04"); only
        /// the title suffix differs.
        /// </summary>
        public static NoteItem GetNoteConfigFlag(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Truncated base-2 log as in GetNoteFlag: a key that is more than one bit drops to
                // its highest bit index, for example 12 becomes 3.
                int item_key = (int)System.Math.Log(item.Key, 2);
                resources.Add($@"Bit={item_key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // The suffix " - Configuration flag values" follows the localized name, or follows an
            // empty prefix when iLoc is null.
            return new NoteItem(key, resources, $"{pre} - Configuration flag values");
        }

        /// <summary>
        /// Raw-key builder for input modes: key 1 prints "Mode=01: text", with the title suffix " -
        /// Input Mode values".
        /// </summary>
        public static NoteItem GetNoteInputMode(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Two-digit zero padding as in the other raw-key builders; keys of three or more
                // digits keep their full width.
                resources.Add($@"Mode={item.Key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            return new NoteItem(key, resources, $"{pre} - Input Mode values");
        }
        /// <summary>
        /// Raw-key builder with "State=" lines like GetNoteState; only the title suffix, " -
        /// Formula State values", tells the two apart.
        /// </summary>
        public static NoteItem GetNoteFormulaState(NoteEnum key, IDictionary<int, string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                resources.Add($@"State={item.Key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // The separator is always written, so a null iLoc gives " - Formula State values".
            return new NoteItem(key, resources, $"{pre} - Formula State values");
        }

        /// <summary>
        /// General raw-key builder, where the caller supplies both the line label and the whole
        /// title text. With field "Lamp" and key 2, a line reads "Lamp=02: text". Most cases in
        /// GetNote use it, and with field "State" and title "State values" its output matches
        /// GetNoteState whenever iLoc is not null.
        /// </summary>
        public static NoteItem GetNoteEnum(NoteEnum key, IDictionary<int, string> map, string field, string title, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // The field is inserted as given, spaces included, so "Start work mode" yields
                // "Start work mode=01: text".
                resources.Add($@"{field}={item.Key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            // The separator is added together with the localized name, so a null iLoc leaves the
            // title as just the given text; the Resolution case depends on this.
            string pre = iLoc != null ? iLoc.Localize(null) + " - " : string.Empty;
            // Joining the prefix and title directly means the title text needs no separator of its
            // own.
            return new NoteItem(key, resources, $"{pre}{title}");
        }

        /// <summary>
        /// General mask builder. Like GetNoteEnum it takes the label and title from the caller, but
        /// it turns each key into a bit index with a truncated base-2 log, so field "Bit" with a
        /// mask of 4 gives "Bit=02: text".
        /// </summary>
        public static NoteItem GetNoteBit(NoteEnum key, IDictionary<int, string> map, string field, string title, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Same conversion as GetNoteFlag: 1 gives 0, 16 gives 4, and a key that is more
                // than one bit truncates to its highest bit index.
                int item_key = (int)System.Math.Log(item.Key, 2);
                resources.Add($@"{field}={item_key.ToString().PadLeft(2, '0')}: {item.Value}");
            }
            // Unlike GetNoteEnum, the " - " separator is written in the title below whatever the
            // prefix, so a null iLoc would make the title start with " - ".
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            return new NoteItem(key, resources, $"{pre} - {title}");
        }

        /// <summary>
        /// Builds an action legend from lines that are already formatted. Each string is copied
        /// unchanged into a new list, and the title is only the localized name, with no suffix or
        /// separator, or an empty string when iLoc is null. An empty list gives a NoteItem with no
        /// lines.
        /// </summary>
        public static NoteItem GetNoteActionWebApi(NoteEnum key, IList<string> map, ILocalizationKey iLoc)
        {
            IList<string> resources = new List<string>();
            foreach (var item in map)
            {
                // Interpolating a string gives back the same text, and a null element becomes an
                // empty string.
                resources.Add($@"{item}");
            }
            // The action title has no separator, so the prefix alone decides the title.
            string pre = iLoc != null ? iLoc.Localize(null) : string.Empty;
            // Interpolating pre on its own gives back its text, so the title is exactly the
            // localized name.
            return new NoteItem(key, resources, $"{pre}");
        }
        #endregion

    }

}
