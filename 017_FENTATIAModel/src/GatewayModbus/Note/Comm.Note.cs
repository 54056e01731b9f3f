/*
 * Turns integer-to-text value maps into note items: numbered lines such as "State=03: text" under
 * a title led by a localized function name. GetNote is the entry point. It checks a static list
 * for an item with the requested key, and on a miss its switch picks a map source and one of the
 * formatting helpers. It stores the result and returns it. The helpers fall into two groups. One
 * group prints each map key zero-padded as it stands. The other turns the key into a bit position,
 * either by base-2 logarithm or by subtracting one. No call order is needed, because the cache is
 * created on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
using Keys = FENTATIA.Localization.Keys.Function;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using HourAction = FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter.HourCounterEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;
using Bit = FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;

namespace FENTATIA.Model.GatewayModbus.Note
{
    #region Note
    /// <summary>
    /// "An enumeration containing all postoal notes.
    /// CAUTION!!!!! Never change the values of existing keys. These keys are used inside snapshot (*.emu) configuration files.
    /// It's only allowed to add new keys always at the bottom."
    /// </summary>
    public static class Note
    {
        /// <summary>
        /// None is 0 and FxAlarmState is set to 100. Every later member takes the previous value
        /// plus one, so FxAlarmFlag is 101 and FxAlarmAction is 102. Inserting a member anywhere
        /// but the end would shift the number of every member after it.
        /// </summary>
        public enum NoteEnum
        {
            /// <summary>
            /// GetNote returns null for this member before it touches the cache, so it never has a
            /// note.
            /// </summary>
            None,
            FxAlarmState = 100,
            FxAlarmFlag,
            FxAlarmAction,
            FxAstronomicalClockState,
            FxAstronomicalClockFlag,
            FxAstronomicalClockAction,
            FxCalendarState,
            FxCalendarFlag,
            FxCalendarAction,
            FxCarHeatingState,
            FxCarHeatingFlag,
            FxCarHeatingAction,
            FxComparatorState,
            FxComparatorFlag,
            FxComparatorAction,
            FxComparatorInputMode,
            FxCounterState,
            FxCounterFlag,
            FxCounterAction,
            FxCounterAlarmState,
            FxCounterAlarmFlag,
            FxCounterAlarmAction,
            FxCounterAlarmTimeUnit,
            FxCounterAlarmStateLamp,
            FxCounterAlarmContrlMode,
            FxHourCounterState,
            FxHourCounterFlag,
            FxHourCounterAction,
            FxHourCounterTimeUnit,
            FxHourCounterStateLamp,
            FxIntruderMainState,
            FxIntruderMainFlag,
            FxIntruderMainAction,
            FxIntruderZoneState,
            FxIntruderZoneFlag,
            FxIntruderZoneAction,
            FxIntruderZoneStateLamp,
            FxMathConfigFlag,
            FxMathState,
            FxMathFlag,
            FxMathAction,
            FxMultigateConfigFlag,
            FxMultigateState,
            FxMultigateFlag,
            FxMultigateAction,
            FxMultigateFormulaState,
            FxSirenState,
            FxSirenFlag,
            FxSirenAction,
            FxSwitchState,
            FxSwitchFlag,
            FxSwitchAction,
            FxTemperatureZoneConfigFlag,
            FxTemperatureZoneState,
            FxTemperatureZoneFlag,
            FxTemperatureZoneAction,
            FxTemperatureZoneDisable,
            FxTemperatureZoneSpSel,
            FxTemperatureZoneFanMode,
            FxTemperatureZoneCntrlState,
            FxTemperatureZoneCntrlFlag,
            FxTemperatureZoneStateSp,
            FxTemperatureZoneAuxState,
            FxTemperatureZoneFanState,
            FxTemperatureZoneCntrlMode,
            FxTemperatureZoneAuxAction,
            FxTemperatureZoneFanSpeedNumber,
            FxTemperatureZoneSafeMode,
            FxTimerDelayState,
            FxTimerDelayFlag,
            FxTimerDelayAction,
            FxTimerIntervalState,
            FxTimerIntervalFlag,
            FxTimerIntervalAction,
            FxTimerRecycleState,
            FxTimerRecycleFlag,
            FxTimerRecycleAction,
            /// <summary>
            /// This member is not tied to a function block. Its note in GetNote is built without a
            /// localized name prefix.
            /// </summary>
            Resolution,
            FxTemperatureSystemState,
            FxTemperatureSystemFlag,
            FxTemperatureSystemAction,
            FxTemperatureSystemAlgorithmState,
            FxTemperatureSystemPumpState,
            FxAnalogOutput10VState,
            FxAnalogOutput10VFlags,
            FxAnalogOutput10VAction,
            FxSequenceState,
            FxSequenceFlag,
            FxSequenceAction,
            FxSequenceNewStartWorkMode,
            FxDctOutputAnalogState,
            FxDctOutputAnalogFlags,
            FxDctOutputAnalogAction,
            FxDctOutputDigitalState,
            FxDctOutputDigitalFlags,
            FxDctOutputDigitalAction,
            FxSmartCalendarState,
            FxSmartCalendarFlag,
            FxSmartCalendarAction,
            FxDctOutputMultistateState,
            FxDctOutputMultistateFlags,
            FxDctOutputMultistateAction,
            FxMotorState,
            FxMotorFlags,
            FxMotorAction,
            FxMotorDigitalAction,
            FxMotorDisableAction,
            FxMotorDisableFlags,
            FxMotorRainStates,
            FxMotorAutomationStates,
            FxSmartLightState,
            FxSmartLightFlags,
            FxSmartLightFlagsDis,
            FxSmartLightEsStates,
            FxSmartLightRoomStates,
            FxSmartLightOccupancyStates,
            FxSmartLightOutdoorStates,
            FxSmartLightLuxStates,
            FxSmartLightTcStates,
            FxSmartLightSequenceStates,
            FxSmartLightBasicAction,
            FxSmartLightBasicActionScenes,
            FxSmartLightDigitalAction,
            FxSmartLightDisableAction,
            FxSmartLightDisableFlags,
            FxSmartLightSetAction,
            FxSmartLightConstantModeAction,
            FxSmartLightTcModeAction,
            FxDctOutputDigitalArgument,
            /// <summary>
            /// These members, through DLIMCG024, all share one case in GetNote. Each gets a note
            /// with no content lines and the fixed title "Diagnostic Bit". Each is cached under its
            /// own key.
            /// </summary>
            SH2MCG24,
            SmartModuleGeneric,
            SH2D500WXXX,
            SH2RE16A2E230,
            SBP2WREP230,
            UWPMM1ULXX,
            SHOWEAGPS,
            SHDWREXXXXXXX,
            SHDWWISENXXXX,
            SHJWEM16A230,
            SHJWINS04XXX,
            SB2DALIT8230,
            DLIMCG024
        }

        #region Members
        /// <summary>
        /// Cache of built notes, filled only by GetNote and searched linearly by Key. Items are
        /// never removed. A note's title, including the localized text, is computed once at the
        /// first request for its key and reused after that.
        /// </summary>
        static IList<NoteItem> _repository;
        #endregion

        /// <summary>
        /// Gets the Note for the given key. If there is no Note for this key, null will be returned
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static NoteItem GetNote(NoteEnum key)
        {
            // This check runs before the cache is touched, so a None request never creates the
            // list or adds an entry.
            if (key == NoteEnum.None)
                return null;

            // The list is created lazily on the first real request, so no initialization call is
            // needed before GetNote.
            if (_repository == null)
                _repository = new List<NoteItem>();

            //has this note already been cached?
            NoteItem note = _repository.FirstOrDefault(o => o.Key == key);

            //create new note object
            if (note == null)
            {
                // Each case pairs a map from a function's enum class with a formatter. GetNoteEnum
                // and GetNoteBit take an explicit field label and title. GetNoteState,
                // GetNoteFlag, GetNoteAction and their siblings use fixed labels and title
                // suffixes. A key with no case falls to default and yields null.
                switch (key)
                {
                    case NoteEnum.FxAlarmState:
                        // GetNoteEnum with field "State" prints each key as given: key 5 becomes
                        // "State=05: …". The title becomes "<localized name> - State values".
                        note = GetNoteEnum(key, AlarmEnum.GetMapState(), "State", "State values", Keys.Alarm.DefaultNames.Name); break;

                    case NoteEnum.FxAlarmFlag:
                        // GetNoteBit turns each key into a bit position by base-2 logarithm: mask
                        // 4 is listed as "Bit=02: …". The map keys are therefore expected to be
                        // single-bit masks.
                        note = GetNoteBit(key, AlarmEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.Alarm.DefaultNames.Name); break;

                    case NoteEnum.FxAlarmAction:
                        note = GetNoteEnum(key, AlarmEnum.GetMapAction(), "Action", "Action values", Keys.Alarm.DefaultNames.Name); break;


                    // Same three-note pattern as the alarm block (state, flag bits, action), using
                    // the 10 V analog output maps and name.
                    case NoteEnum.FxAnalogOutput10VState:
                        note = GetNoteEnum(key, AnalogOutput10VEnum.GetMapState(), "State", "State values", Keys.AnalogOutput10V.DefaultNames.Name); break;

                    case NoteEnum.FxAnalogOutput10VFlags:
                        note = GetNoteBit(key, AnalogOutput10VEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.AnalogOutput10V.DefaultNames.Name); break;

                    case NoteEnum.FxAnalogOutput10VAction:
                        note = GetNoteEnum(key, AnalogOutput10VEnum.GetMapAction(), "Action", "Action values", Keys.AnalogOutput10V.DefaultNames.Name); break;

                    case NoteEnum.FxAstronomicalClockState:
                        // GetNoteState gives the same lines as GetNoteEnum with field "State". Its
                        // title ends in " - State values". The results differ only when the
                        // localization key is null.
                        note = GetNoteState(key, AstronomicalClockEnum.GetMapState(), Keys.AstronomicalClock.DefaultNames.Name); break;

                    case NoteEnum.FxAstronomicalClockFlag:
                        // GetNoteFlag turns masks into bit numbers by logarithm, like GetNoteBit
                        // with field "Bit". Its fixed title suffix is " - Flag values" rather than
                        // "Flag bit status".
                        note = GetNoteFlag(key, AstronomicalClockEnum.GetMapFlag(), Keys.AstronomicalClock.DefaultNames.Name); break;

                    case NoteEnum.FxAstronomicalClockAction:
                        // GetNoteAction prints keys as given with the label "Action", so action
                        // codes appear as plain numbers, not bit positions.
                        note = GetNoteAction(key, AstronomicalClockEnum.GetMapAction(), Keys.AstronomicalClock.DefaultNames.Name); break;


                    case NoteEnum.FxCalendarState:
                        note = GetNoteEnum(key, CalendarEnum.GetMapState(), "State", "State values", Keys.Calendar.DefaultNames.Name); break;

                    case NoteEnum.FxCalendarFlag:
                        note = GetNoteBit(key, CalendarEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.Calendar.DefaultNames.Name); break;

                    case NoteEnum.FxCalendarAction:
                        note = GetNoteEnum(key, CalendarEnum.GetMapAction(), "Action", "Action values", Keys.Calendar.DefaultNames.Name); break;


                    case NoteEnum.FxCarHeatingState:
                        note = GetNoteState(key, CarHeatingEnum.GetMapState(), Keys.CarHeating.DefaultNames.Name); break;

                    case NoteEnum.FxCarHeatingFlag:
                        note = GetNoteFlag(key, CarHeatingEnum.GetMapFlag(), Keys.CarHeating.DefaultNames.Name); break;

                    case NoteEnum.FxCarHeatingAction:
                        note = GetNoteAction(key, CarHeatingEnum.GetMapAction(), Keys.CarHeating.DefaultNames.Name); break;


                    case NoteEnum.FxComparatorState:
                        note = GetNoteState(key, ComparatorEnum.GetMapState(), Keys.Comparator.DefaultNames.Name); break;

                    case NoteEnum.FxComparatorFlag:
                        note = GetNoteFlag(key, ComparatorEnum.GetMapFlag(), Keys.Comparator.DefaultNames.Name); break;

                    case NoteEnum.FxComparatorAction:
                        note = GetNoteAction(key, ComparatorEnum.GetMapAction(), Keys.Comparator.DefaultNames.Name); break;

                    case NoteEnum.FxComparatorInputMode:
                        // The input mode map goes through GetNoteInputMode, which labels lines
                        // "Mode=" and titles them "Input Mode values".
                        note = GetNoteInputMode(key, ComparatorEnum.GetMapInputMode(), Keys.Comparator.DefaultNames.Name); break;

                    case NoteEnum.FxCounterState:
                        note = GetNoteState(key, CounterEnum.GetMapState(), Keys.Counter.DefaultNames.Name); break;

                    case NoteEnum.FxCounterFlag:
                        note = GetNoteFlag(key, CounterEnum.GetMapFlag(), Keys.Counter.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAction:
                        note = GetNoteAction(key, CounterEnum.GetMapAction(), Keys.Counter.DefaultNames.Name); break;


                    case NoteEnum.FxCounterAlarmState:
                        note = GetNoteEnum(key, CounterAlarmEnum.GetMapState(), "State", "State values", Keys.CounterAlarm.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAlarmFlag:
                        note = GetNoteBit(key, CounterAlarmEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.CounterAlarm.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAlarmAction:
                        note = GetNoteEnum(key, CounterAlarmEnum.GetMapAction(), "Action", "Action values", Keys.CounterAlarm.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAlarmTimeUnit:
                        // The field label "Val" gives lines such as "Val=02: …" under the title
                        // "Time Unit values"; the keys are printed unconverted.
                        note = GetNoteEnum(key, CounterAlarmEnum.GetMapTimeUnit(), "Val", "Time Unit values", Keys.CounterAlarm.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAlarmStateLamp:
                        note = GetNoteEnum(key, CounterAlarmEnum.GetMapStateLamp(), "Lamp", "Lamp State values", Keys.CounterAlarm.DefaultNames.Name); break;

                    case NoteEnum.FxCounterAlarmContrlMode:
                        // The enum's key is named FxCounterAlarmContrlMode, while the map comes
                        // from GetMapControlMode; both names are used as they stand.
                        note = GetNoteEnum(key, CounterAlarmEnum.GetMapControlMode(), "Mode", "Control Mode values", Keys.CounterAlarm.DefaultNames.Name); break;


                    case NoteEnum.FxDctOutputAnalogState:
                        note = GetNoteEnum(key, DctOutputAnalogEnum.GetMapState(), "State", "State values", Keys.DctOutputAnalog.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputAnalogFlags:
                        note = GetNoteBit(key, DctOutputAnalogEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.DctOutputAnalog.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputAnalogAction:
                        note = GetNoteEnum(key, DctOutputAnalogEnum.GetMapAction(), "Action", "Action values", Keys.DctOutputAnalog.DefaultNames.Name); break;


                    case NoteEnum.FxDctOutputDigitalState:
                        note = GetNoteEnum(key, DctOutputDigitalEnum.GetMapState(), "State", "State values", Keys.DctOutputDigital.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputDigitalFlags:
                        note = GetNoteBit(key, DctOutputDigitalEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.DctOutputDigital.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputDigitalAction:
                        note = GetNoteEnum(key, DctOutputDigitalEnum.GetMapAction(), "Action", "Action values", Keys.DctOutputDigital.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputDigitalArgument:
                        // Argument values for the digital output are listed as plain numbers with
                        // the label "Argument".
                        note = GetNoteEnum(key, DctOutputDigitalEnum.GetMapArgument(), "Argument", "Argument values", Keys.DctOutputDigital.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputMultistateState:
                        note = GetNoteEnum(key, DctOutputMultistateEnum.GetMapState(), "State", "State values", Keys.DctOutputMultistate.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputMultistateFlags:
                        note = GetNoteBit(key, DctOutputMultistateEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.DctOutputMultistate.DefaultNames.Name); break;

                    case NoteEnum.FxDctOutputMultistateAction:
                        note = GetNoteEnum(key, DctOutputMultistateEnum.GetMapAction(), "Action", "Action values", Keys.DctOutputMultistate.DefaultNames.Name); break;


                    case NoteEnum.FxHourCounterState:
                        note = GetNoteEnum(key, HourCounterEnum.GetMapState(), "State", "State values", Keys.HourCounting.DefaultNames.Name); break;

                    case NoteEnum.FxHourCounterFlag:
                        note = GetNoteBit(key, HourCounterEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.HourCounting.DefaultNames.Name); break;

                    case NoteEnum.FxHourCounterAction:
                        // HourAction is an alias of HourCounterEnum from the using directives. The
                        // argument passed here is therefore a member of the same enum class that
                        // supplies the map.
                        note = GetNoteEnum(key, HourCounterEnum.GetMapAction(HourAction.ForTest), "Action", "Action values", Keys.HourCounting.DefaultNames.Name); break;

                    case NoteEnum.FxHourCounterTimeUnit:
                        note = GetNoteEnum(key, HourCounterEnum.GetMapTimeUnit(), "Val", "Time Unit values", Keys.HourCounting.DefaultNames.Name); break;

                    case NoteEnum.FxHourCounterStateLamp:
                        note = GetNoteEnum(key, HourCounterEnum.GetMapStateLamp(), "Lamp", "Lamp State values", Keys.HourCounting.DefaultNames.Name); break;


                    case NoteEnum.FxIntruderMainState:
                        // Intruder, zone and siren functions take their name from keys nested
                        // under the alarm localization keys, not from keys of their own.
                        note = GetNoteEnum(key, IntruderMainEnum.GetMapState(), "State", "State values", Keys.Alarm.IntruderMain.DefaultNames.Name); break;

                    case NoteEnum.FxIntruderMainFlag:
                        note = GetNoteBit(key, IntruderMainEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.Alarm.IntruderMain.DefaultNames.Name); break;

                    case NoteEnum.FxIntruderMainAction:
                        note = GetNoteEnum(key, IntruderMainEnum.GetMapAction(), "Action", "Action values", Keys.Alarm.IntruderMain.DefaultNames.Name); break;


                    case NoteEnum.FxIntruderZoneState:
                        note = GetNoteEnum(key, IntruderZoneEnum.GetMapState(), "State", "State values", Keys.Alarm.IntruderZone.DefaultNames.Name); break;

                    case NoteEnum.FxIntruderZoneFlag:
                        note = GetNoteBit(key, IntruderZoneEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.Alarm.IntruderZone.DefaultNames.Name); break;

                    case NoteEnum.FxIntruderZoneAction:
                        note = GetNoteEnum(key, IntruderZoneEnum.GetMapAction(), "Action", "Action values", Keys.Alarm.IntruderZone.DefaultNames.Name); break;

                    case NoteEnum.FxIntruderZoneStateLamp:
                        note = GetNoteEnum(key, IntruderZoneEnum.GetMapStateLamp(), "Lamp", "Lamp State values", Keys.Alarm.IntruderZone.DefaultNames.Name); break;


                    case NoteEnum.FxMathConfigFlag:
                        // GetNoteConfigFlag numbers bits by logarithm like GetNoteFlag. Only the
                        // title suffix differs: " - Configuration flag values".
                        note = GetNoteConfigFlag(key, MathEnum.GetMapConfigFlag(), Keys.Math.DefaultNames.Name); break;

                    case NoteEnum.FxMathState:
                        note = GetNoteState(key, MathEnum.GetMapState(), Keys.Math.DefaultNames.Name); break;

                    case NoteEnum.FxMathFlag:
                        note = GetNoteFlag(key, MathEnum.GetMapFlag(), Keys.Math.DefaultNames.Name); break;

                    case NoteEnum.FxMathAction:
                        // GetNoteActionBit numbers bits as key minus one, not by logarithm. The
                        // Math action map is read as 1-based bit positions: key 1 prints "Bit=00"
                        // and key 3 prints "Bit=02".
                        note = GetNoteActionBit(key, MathEnum.GetMapAction(), Keys.Math.DefaultNames.Name); break;


                    case NoteEnum.FxMotorState:
                        note = GetNoteState(key, MotorEnum.GetMapState(), Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorFlags:
                        note = GetNoteFlag(key, MotorEnum.GetMapFlag(), Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorAction:
                        // Motor notes pass their own titles ("Motor action", "Disable action" and
                        // so on), and keys are printed as given.
                        note = GetNoteEnum(key, MotorEnum.GetActionMap(), "Action", "Motor action", Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorDigitalAction:
                        note = GetNoteEnum(key, MotorEnum.GetDigitalCmdMap(), "Action", "Digital automation action", Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorDisableAction:
                        note = GetNoteEnum(key, MotorEnum.GetDisableCommandMap(), "Action", "Disable action", Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorDisableFlags:
                        // The automation list map goes through GetNoteBit, so its keys are
                        // converted by logarithm into bit positions for the disable flags.
                        note = GetNoteBit(key, MotorEnum.GetAutomationListMap(), "Bit", "Disable action flags", Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorRainStates:
                        note = GetNoteEnum(key, MotorEnum.GetRainStatesMap(), "State", "Rain automation state values", Keys.Motor.DefaultNames.Name); break;

                    case NoteEnum.FxMotorAutomationStates:
                        note = GetNoteEnum(key, MotorEnum.GetAutomationStatesMap(), "State", "Automation state values", Keys.Motor.DefaultNames.Name); break;



                    case NoteEnum.FxMultigateConfigFlag:
                        note = GetNoteConfigFlag(key, MultigateEnum.GetMapConfigFlag(), Keys.Multigate.DefaultNames.Name); break;

                    case NoteEnum.FxMultigateState:
                        note = GetNoteState(key, MultigateEnum.GetMapState(), Keys.Multigate.DefaultNames.Name); break;

                    case NoteEnum.FxMultigateFlag:
                        note = GetNoteFlag(key, MultigateEnum.GetMapFlag(), Keys.Multigate.DefaultNames.Name); break;

                    case NoteEnum.FxMultigateAction:
                        note = GetNoteAction(key, MultigateEnum.GetMapAction(), Keys.Multigate.DefaultNames.Name); break;

                    case NoteEnum.FxMultigateFormulaState:
                        // GetNoteFormulaState prints keys with the label "State" but titles the
                        // note "Formula State values".
                        note = GetNoteFormulaState(key, MultigateEnum.GetMapStateFormula(), Keys.Multigate.DefaultNames.Name); break;


                    case NoteEnum.FxSequenceState:
                        note = GetNoteState(key, SequenceEnum.GetMapState(), Keys.Sequence.DefaultNames.Name); break;

                    case NoteEnum.FxSequenceFlag:
                        note = GetNoteFlag(key, SequenceEnum.GetMapFlag(), Keys.Sequence.DefaultNames.Name); break;

                    case NoteEnum.FxSequenceAction:
                        // Sequence and smart calendar actions come from GetActionList rather than
                        // GetMapAction. The result must still be an int-to-string dictionary for
                        // GetNoteAction.
                        note = GetNoteAction(key, SequenceEnum.GetActionList(), Keys.Sequence.DefaultNames.Name); break;

                    case NoteEnum.FxSequenceNewStartWorkMode:
                        // The field label contains spaces, so lines read "Start work mode=01: …".
                        note = GetNoteEnum(key, SequenceEnum.GetNewStartWorkModeList(), "Start work mode", "Start work mode values", Keys.Sequence.DefaultNames.Name); break;

                    case NoteEnum.FxSmartCalendarState:
                        note = GetNoteState(key, SmartCalendarEnum.GetMapState(), Keys.SmartCalendar.DefaultNames.Name); break;

                    case NoteEnum.FxSmartCalendarFlag:
                        note = GetNoteFlag(key, SmartCalendarEnum.GetMapFlag(), Keys.SmartCalendar.DefaultNames.Name); break;

                    case NoteEnum.FxSmartCalendarAction:
                        note = GetNoteAction(key, SmartCalendarEnum.GetActionList(), Keys.SmartCalendar.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightState:
                        note = GetNoteEnum(key, SmartLightEnum.GetStates(), "State", "Function status values", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightFlags:
                        note = GetNoteBit(key, SmartLightEnum.GetMapFlag(), "Bit", "Status values (bit field)", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightFlagsDis:
                        note = GetNoteBit(key, SmartLightEnum.GetMapFlagDis(), "Bit", "Automations values (bit field)", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightEsStates:
                        // The smart light sub-states all go through GetNoteState, so each of these
                        // notes is titled "<name> - State values" whatever sub-state it covers.
                        note = GetNoteState(key, SmartLightEnum.GetStateEnergySaveMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightRoomStates:
                        // Room and outdoor states both use GetStateCompMap. Their notes have
                        // identical content and title but are cached as separate items under their
                        // two keys.
                        note = GetNoteState(key, SmartLightEnum.GetStateCompMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightOccupancyStates:
                        note = GetNoteState(key, SmartLightEnum.GetStateOccupancyMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightOutdoorStates:
                        note = GetNoteState(key, SmartLightEnum.GetStateCompMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightLuxStates:
                        note = GetNoteState(key, SmartLightEnum.GetStateCtrlLuxMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightTcStates:
                        note = GetNoteState(key, SmartLightEnum.GetStateTableTcMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightSequenceStates:
                        note = GetNoteState(key, SmartLightEnum.GetStateSequenceMap(), Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightBasicAction:
                        // The integer literal is passed to GetActionBasicMap unchanged; the note
                        // lists whatever map that call returns.
                        note = GetNoteEnum(key, SmartLightEnum.GetActionBasicMap(0xFFFFFE), "Action", "Actions", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightBasicActionScenes:
                        note = GetNoteEnum(key, SmartLightEnum.GetActionSceneMap(), "Action", "Scene argument", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightDigitalAction:
                        note = GetNoteEnum(key, SmartLightEnum.GetDigitalCmdMap(), "Action", "Digital automation action", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightDisableAction:
                        note = GetNoteEnum(key, SmartLightEnum.GetDisableCommandMap(), "Action", "Disable action", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightDisableFlags:
                        note = GetNoteBit(key, SmartLightEnum.GetDisableFlagsMap(), "Bit", "Disable automation argument (bit field)", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightSetAction:
                        note = GetNoteEnum(key, SmartLightEnum.GetActionSimpleSetMap(), "Action", "Set scene action", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightConstantModeAction:
                        note = GetNoteEnum(key, SmartLightEnum.GetModeCtrlMap(), "Action", "Constant mode action", Keys.SmartLight.DefaultNames.Name); break;

                    case NoteEnum.FxSmartLightTcModeAction:
                        note = GetNoteEnum(key, SmartLightEnum.GetModeTcMap(), "Action", "Tc mode action", Keys.SmartLight.DefaultNames.Name); break;


                    case NoteEnum.FxSirenState:
                        note = GetNoteEnum(key, SirenEnum.GetMapState(), "State", "State values", Keys.Alarm.Siren.DefaultNames.Name); break;

                    case NoteEnum.FxSirenFlag:
                        note = GetNoteBit(key, SirenEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.Alarm.Siren.DefaultNames.Name); break;

                    case NoteEnum.FxSirenAction:
                        note = GetNoteEnum(key, SirenEnum.GetMapAction(), "Action", "Action values", Keys.Alarm.Siren.DefaultNames.Name); break;


                    case NoteEnum.FxSwitchState:
                        note = GetNoteState(key, SwitchEnum.GetMapState(), Keys.Switch.DefaultNames.Name); break;

                    case NoteEnum.FxSwitchFlag:
                        note = GetNoteFlag(key, SwitchEnum.GetMapFlag(), Keys.Switch.DefaultNames.Name); break;

                    case NoteEnum.FxSwitchAction:
                        note = GetNoteAction(key, SwitchEnum.GetMapAction(), Keys.Switch.DefaultNames.Name); break;


                    case NoteEnum.FxTemperatureZoneConfigFlag:
                        note = GetNoteBit(key, TemperatureZoneEnum.GetMapConfigFlag(), "Bit", "Configuration Flag Bits", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneState:
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetMapState(), "State", "State values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneFlag:
                        note = GetNoteBit(key, TemperatureZoneEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneAction:
                        // The field label is "Bit", but the map goes through GetNoteEnum, so keys
                        // are printed as given and not converted to bit positions: key 4 shows as
                        // "Bit=04".
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetMapAction(), "Bit", "Action bit commands", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneDisable:
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetMapDisable(), "Disable", "Disable automation commands", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneSpSel:
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetMapActivateSet(), "Set", "Activate Set point commands", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneFanMode:
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetMapFanMode(), "Mode", "Fan coil commands", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneCntrlState:
                        // Bit is an alias of TemperatureZoneEnum, so these cases read maps from
                        // the same class as the temperature zone cases above.
                        note = GetNoteEnum(key, Bit.GetMapStateCntrl(), "State", "Control state values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneCntrlFlag:
                        note = GetNoteBit(key, Bit.GetMapFlagCtrl(), "Bit", "Control flag values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneStateSp:
                        note = GetNoteEnum(key, Bit.GetMapSpState(), "State", "Set Point Selected", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneAuxState:
                        note = GetNoteEnum(key, Bit.GetMapAuxState(), "State", "Auxiliary Control State values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneFanState:
                        note = GetNoteEnum(key, Bit.GetMapFanState(), "State", "Fan Control State values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneCntrlMode:
                        note = GetNoteEnum(key, Bit.GetMapControlMode(), "Mode", "Control Mode values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneAuxAction:
                        note = GetNoteEnum(key, Bit.GetMapAuxAction(), "Action", "Auxiliary Action values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneFanSpeedNumber:
                        note = GetNoteEnum(key, Bit.GetMapFanSpeedNumber(), "Value", "Fan Speed Number values", Keys.TemperatureZone.DefaultNames.Name); break;

                    case NoteEnum.FxTemperatureZoneSafeMode:
                        // Safe mode values come from GetSafeModeList and are printed as plain
                        // numbers with the label "Value".
                        note = GetNoteEnum(key, TemperatureZoneEnum.GetSafeModeList(), "Value", "Safe Mode values", Keys.TemperatureZone.DefaultNames.Name); break;


                    case NoteEnum.FxTimerDelayState:
                        note = GetNoteState(key, TimerDelayEnum.GetMapState(), Keys.Timer.Delay.DefaultNames.Name); break;

                    case NoteEnum.FxTimerDelayFlag:
                        note = GetNoteFlag(key, TimerDelayEnum.GetMapFlag(), Keys.Timer.Delay.DefaultNames.Name); break;

                    case NoteEnum.FxTimerDelayAction:
                        note = GetNoteAction(key, TimerDelayEnum.GetMapAction(), Keys.Timer.Delay.DefaultNames.Name); break;


                    case NoteEnum.FxTimerIntervalState:
                        note = GetNoteState(key, TimerIntervalEnum.GetMapState(), Keys.Timer.Interval.DefaultNames.Name); break;

                    case NoteEnum.FxTimerIntervalFlag:
                        note = GetNoteFlag(key, TimerIntervalEnum.GetMapFlag(), Keys.Timer.Interval.DefaultNames.Name); break;

                    case NoteEnum.FxTimerIntervalAction:
                        note = GetNoteAction(key, TimerIntervalEnum.GetMapAction(), Keys.Timer.Interval.DefaultNames.Name); break;


                    case NoteEnum.FxTimerRecycleState:
                        note = GetNoteState(key, TimerRecycleEnum.GetMapState(), Keys.Timer.Recycle.DefaultNames.Name); break;

                    case NoteEnum.FxTimerRecycleFlag:
                        note = GetNoteFlag(key, TimerRecycleEnum.GetMapFlag(), Keys.Timer.Recycle.DefaultNames.Name); break;

                    case NoteEnum.FxTimerRecycleAction:
                        note = GetNoteAction(key, TimerRecycleEnum.GetMapAction(), Keys.Timer.Recycle.DefaultNames.Name); break;

                    case NoteEnum.Resolution:
                        // The localization key is null here, so GetNoteEnum adds no name or
                        // separator and the title is just "Resolution values". The map comes from
                        // the fully qualified FENTATIA.Common.Resolution.
                        note = GetNoteEnum(key, FENTATIA.Common.Resolution.GetMapResolution(), "Resolution", "Resolution values", null); break;

                    case NoteEnum.SH2MCG24:
                    case NoteEnum.SmartModuleGeneric:
                    case NoteEnum.SH2D500WXXX:
                    case NoteEnum.SH2RE16A2E230:
                    case NoteEnum.SBP2WREP230:
                    case NoteEnum.UWPMM1ULXX:
                    case NoteEnum.SHOWEAGPS:
                    case NoteEnum.SHDWREXXXXXXX:
                    case NoteEnum.SHDWWISENXXXX:
                    case NoteEnum.SHJWEM16A230:
                    case NoteEnum.SHJWINS04XXX:
                    case NoteEnum.SB2DALIT8230:
                    case NoteEnum.DLIMCG024:
                        // Built directly rather than through a helper: content is null, and the
                        // title has no localized prefix.
                        note = new NoteItem(key, null, "Diagnostic Bit"); break;

                    case NoteEnum.FxTemperatureSystemState:
                        // The temperature system state and action maps come from GetStateList and
                        // GetActionList. Flags still use GetMapFlag and the logarithm-based
                        // GetNoteBit.
                        note = GetNoteEnum(key, TemperatureSystemEnum.GetStateList(), "State", "State values", Keys.TemperatureSystem.DefaultNames.Name); break;
                    case NoteEnum.FxTemperatureSystemFlag:
                        note = GetNoteBit(key, TemperatureSystemEnum.GetMapFlag(), "Bit", "Flag bit status", Keys.TemperatureSystem.DefaultNames.Name); break;
                    case NoteEnum.FxTemperatureSystemAction:
                        note = GetNoteEnum(key, TemperatureSystemEnum.GetActionList(), "Action", "Action values", Keys.TemperatureSystem.DefaultNames.Name); break;
                    case NoteEnum.FxTemperatureSystemAlgorithmState:
                        note = GetNoteEnum(key, TemperatureSystemEnum.GetAlgorithmMapState(), "State", "Algorithm State values", Keys.TemperatureSystem.DefaultNames.Name); break;
                    case NoteEnum.FxTemperatureSystemPumpState:
                        note = GetNoteEnum(key, TemperatureSystemEnum.GetPumpMapState(), "State", "Pump State values", Keys.TemperatureSystem.DefaultNames.Name); break;

                    // Nothing is built for an unhandled key, so note stays null.
                    default:
                        break;
                }

                // Only non-null results are stored. A key that reaches default is rebuilt on every
                // call and returns null each time.
                if (note != null)
                    _repository.Add(note); // add it to the cache
            }
            // The result is the cached item, a freshly built one, or null for None and unhandled
            // keys.
            return note;
        }

        /// <summary>
        /// Gets a note with a State-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteState(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            // Lines are added in the order the map enumerates its pairs, so the note follows the
            // map's ordering.
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
                content.Add(String.Format("State={0}: {1}", keyPair.Key.ToString().PadLeft(2, '0'), keyPair.Value));

            // With a null localization key the title begins with the separator itself: " - State
            // values".
            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - State values");
        }

        /// <summary>
        /// Gets a note with a Flag-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteFlag(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
            {
                // Math.Log(key, 2) truncated to int gives the bit index of a power-of-two mask: 4
                // gives 2, so the line reads "Bit=02". A key that is not a power of two truncates
                // too: 6 gives about 2.58 and prints as bit 2, the same as 4. Zero has no bit
                // position.
                int bitNumber = (int)Math.Log(keyPair.Key, 2);
                content.Add(String.Format("Bit={0}: {1}", bitNumber.ToString().PadLeft(2, '0'), keyPair.Value));
            }

            // As in GetNoteState, a null localization key leaves the title starting with " - ".
            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Flag values");
        }

        /// <summary>
        /// Gets a note with a Action-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteAction(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            // Identical to GetNoteState except for the line label "Action" and the title suffix.
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
                content.Add(String.Format("Action={0}: {1}", keyPair.Key.ToString().PadLeft(2, '0'), keyPair.Value));

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Action values");
        }

        /// <summary>
        /// Gets a note with a Action-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteActionBit(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
            {
                // Keys are taken as 1-based bit positions, so subtracting one gives the 0-based
                // index without logarithms: key 1 becomes "Bit=00".
                int bitNumber = keyPair.Key - 1;
                content.Add(String.Format("Bit={0}: {1}", bitNumber.ToString().PadLeft(2, '0'), keyPair.Value));
            }

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Action values");
        }

        /// <summary>
        /// Gets a note with a ConfigFlag-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteConfigFlag(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
            {
                // Same logarithm conversion and truncation as GetNoteFlag, so keys should be
                // single-bit masks.
                int bitNumber = (int)Math.Log(keyPair.Key, 2);
                content.Add(String.Format("Bit={0}: {1}", bitNumber.ToString().PadLeft(2, '0'), keyPair.Value));
            }

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Configuration flag values");
        }

        /// <summary>
        /// Gets a note with a Mode-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteInputMode(NoteEnum key, IDictionary<int, String> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            // Keys are printed zero-padded to two digits under the label "Mode", with no
            // conversion.
            foreach (KeyValuePair<int, String> keyPair in map)
                content.Add(String.Format("Mode={0}: {1}", keyPair.Key.ToString().PadLeft(2, '0'), keyPair.Value));

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Input Mode values");
        }

        /// <summary>
        /// Gets a note with a Formula State-map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="map"></param>
        /// <param name="iLoc">Key to be used for description</param>
        /// <returns></returns>
        public static NoteItem GetNoteFormulaState(NoteEnum key, IDictionary<int, string> map, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, string> keyPair in map)
            {
                // Uses the same line format as GetNoteState; only the title suffix tells the two
                // kinds of note apart.
                content.Add(string.Format("State={0}: {1}", keyPair.Key.ToString().PadLeft(2, '0'), keyPair.Value));
            }

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            return new NoteItem(key, content, description + " - Formula State values");
        }

        /// <summary>
        /// Gets a note with a value map, using the given field name and title
        /// </summary>
        public static NoteItem GetNoteEnum(NoteEnum key, IDictionary<int, String> map, string field, string title, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            // The caller's field label leads each line: field "Val" and key 2 give "Val=02: …".
            foreach (KeyValuePair<int, String> keyPair in map)
                content.Add(string.Format("{0}={1}: {2}", field, keyPair.Key.ToString().PadLeft(2, '0'), keyPair.Value));

            // The separator is inside the conditional here. A null localization key therefore
            // gives the bare title, as the Resolution note relies on, instead of a leading " - ".
            string description = iLoc != null ? iLoc.Localize() + " - " : string.Empty;
            return new NoteItem(key, content, description + title);
        }

        /// <summary>
        /// Gets a note with a bit map, using the given field name and title
        /// </summary>
        public static NoteItem GetNoteBit(NoteEnum key, IDictionary<int, String> map, string field, string title, FENTATIA.Localization.Interfaces.ILocalizationKey iLoc)
        {
            IList<String> content = new List<String>();

            foreach (KeyValuePair<int, String> keyPair in map)
            {
                // Masks are turned into bit indices by logarithm and truncation: with field "Bit",
                // key 4 becomes "Bit=02". Keys that are not powers of two collapse onto the lower
                // bit number.
                int bitNumber = (int)Math.Log(keyPair.Key, 2);
                content.Add(string.Format("{0}={1}: {2}", field, bitNumber.ToString().PadLeft(2, '0'), keyPair.Value));
            }

            string description = iLoc != null ? iLoc.Localize() : string.Empty;
            // Unlike GetNoteEnum, the " - " separator is always added. A null localization key
            // yields a title such as " - Flag bit status".
            return new NoteItem(key, content, description + " - " + title);
        }
    }
    #endregion
}
