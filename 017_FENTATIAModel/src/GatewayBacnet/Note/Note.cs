/*
 * Builds and caches the text notes that explain what each numeric code of a gateway function point
 * means, such as its states, flag bits, actions and modes. A caller asks GetNote for a NoteBac
 * key. On the first request for a key, a switch fetches that function's code-to-text map and
 * passes it to one of the GetNote* formatters. The finished NoteItem is stored in a static list
 * that answers every later request for the same key. The formatters differ only in how they turn a
 * map key into the printed number (as is, as a base-2 log, or minus one) and in the field label
 * and title they use. Titles start with the function's localized default name whenever a
 * localization key is supplied.
 */
using FENTATIA.Localization.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace FENTATIA.Model.GatewayBacnet.Note
{
	using ObjectModel = FENTATIA.ObjectModel.OptionModels;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;
	using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;

	/// <summary>
	/// Static holder for the NoteBac key set, the note cache and the formatters. It has no instance
	/// state, so every caller in the process shares the one cache and receives the same NoteItem
	/// objects.
	/// </summary>
	public static class Note
	{
		/// <summary>
		/// Identifies one note. State, action and similar members count upward from 1, while most
		/// per-function flag members sit in a separate 500–520 block. The value range does not
		/// decide the formatting; the case in GetNote does. GetNote's switch has a case label for
		/// every member, so two members with the same value would make that switch fail to compile.
		/// Keep each value distinct when adding a member.
		/// </summary>
		public enum NoteBac
		{
			/// <summary>
			/// GetNote returns null for this value at once, without creating or searching the
			/// cache.
			/// </summary>
			None = 0,
			// Functions
			#region FxAlarm
			FxAlarmState = 1,
			/// <summary>
			/// Flag members in this block take numbers from 500 upward while their neighbours
			/// continue the low sequence, so the numbers within one region are not contiguous.
			/// </summary>
			FxAlarmFlag = 500,
			FxAlarmAction = 2,
			FxAlarmLamp = 3,
			#endregion FxAlarm
			#region FxAstronomicalClock
			FxAstronomicalClockState = 4,
			FxAstronomicalClockFlag = 501,
			FxAstronomicalClockAction = 5,
			#endregion FxAstronomicalClock
			#region FxCalendar
			FxCalendarState = 6,
			FxCalendarFlag = 502,
			FxCalendarAction = 7,
			#endregion FxCalendar
			#region FxCarHeating
			FxCarHeatingState = 8,
			FxCarHeatingFlag = 503,
			FxCarHeatingAction = 9,
			#endregion FxCarHeating
			#region FxComparator
			FxComparatorState = 10,
			FxComparatorFlag = 504,
			FxComparatorAction = 11,
			FxComparatorMode = 12,
			FxComparatorModeInput = 13,
			#endregion FxComparator
			#region FxCounterAlarm
			FxCounterAlarmState = 14,
			FxCounterAlarmFlag = 505,
			FxCounterAlarmAction = 15,
			FxCounterAlarmTimeUnit = 16,
			FxCounterAlarmStateLamp = 17,
			FxCounterAlarmContrlMode = 18,
			#endregion FxCounterAlarm
			#region FxCounter
			FxCounterState = 19,
			FxCounterFlag = 506,
			FxCounterAction = 20,
			#endregion FxCounter
			#region FxHourCounter
			FxHourCounterState = 21,
			FxHourCounterFlag = 507,
			FxHourCounterAction = 22,
			FxHourCounterTimeUnit = 23,
			FxHourCounterStateLamp = 24,
			#endregion FxHourCounter
			#region FxIntruderMain
			FxIntruderMainState = 25,
			FxIntruderMainFlag = 508,
			FxIntruderMainAction = 26,
			#endregion FxIntruderMain
			#region FxIntruderZone
			FxIntruderZoneState = 27,
			/// <summary>
			/// This flag member continues the low sequence rather than the 500 block. GetNote still
			/// renders it with GetNoteBit, so its map keys are printed as bit indexes like those of
			/// the 500-block flags.
			/// </summary>
			FxIntruderZoneFlag = 28,
			FxIntruderZoneAction = 29,
			FxIntruderZoneStateLamp = 30,
			#endregion FxIntruderZone
			#region FxMath
			/// <summary>
			/// Configuration flag members exist for Math, Multigate and TemperatureZone. GetNote
			/// renders the first two with GetNoteConfigFlag and the TemperatureZone one with
			/// GetNoteBit, so their titles differ.
			/// </summary>
			FxMathConfigFlag = 509,
			FxMathState = 31,
			FxMathFlag = 510,
			FxMathAction = 32,
			#endregion FxMath
			#region FxMultigate
			FxMultigateConfigFlag = 511,
			FxMultigateState = 33,
			FxMultigateFlag = 512,
			FxMultigateAction = 34,
			/// <summary>
			/// Rendered by GetNoteFormulaState, which gives this note a title distinct from the
			/// FxMultigateState note.
			/// </summary>
			FxMultigateFormulaState = 35,
			#endregion FxMultigate
			#region FxSiren
			FxSirenState = 36,
			FxSirenFlag = 513,
			FxSirenAction = 37,
			#endregion FxSiren
			#region FxTemperatureZone
			FxTemperatureZoneConfigFlag = 514,
			FxTemperatureZoneState = 38,
			FxTemperatureZoneFlag = 515,
			FxTemperatureZoneAction = 39,
			FxTemperatureZoneDisable = 40,
			FxTemperatureZoneSpSel = 41,
			FxTemperatureZoneFanMode = 42,
			FxTemperatureZoneCntrlState = 43,
			FxTemperatureZoneCntrlFlag = 516,
			FxTemperatureZoneStateSp = 44,
			FxTemperatureZoneAuxState = 45,
			FxTemperatureZoneFanState = 46,
			FxTemperatureZoneCntrlMode = 47,
			FxTemperatureZoneAuxAction = 48,
			FxTemperatureZoneFanSpeedNumber = 49,
			FxTemperatureZoneSafeMode = 50,
			#endregion FxTemperatureZone
			#region FxSwitch
			FxSwitchState = 51,
			FxSwitchFlag = 517,
			FxSwitchAction = 52,
			#endregion FxSwitch
			#region FxTimerDelay
			FxTimerDelayState = 53,
			FxTimerDelayFlag = 518,
			FxTimerDelayAction = 54,
			#endregion FxTimerDelay
			#region FxTimerInterval
			FxTimerIntervalState = 55,
			FxTimerIntervalFlag = 519,
			FxTimerIntervalAction = 56,
			#endregion FxTimerInterval
			#region FxTimerRecycle
			FxTimerRecycleState = 57,
			FxTimerRecycleFlag = 520,
			FxTimerRecycleAction = 58,
			#endregion FxTimerRecycle
			// Resolution
			#region Resolution
			Resolution = 59,
			#endregion
			#region FxTemperatureSystem
			/// <summary>
			/// From here on, flag members stay in the low sequence. GetNote renders some of them as
			/// bit indexes (GetNoteFlag, GetNoteBit) and others with their raw keys (GetNoteBac),
			/// so check the case before relying on the printed form.
			/// </summary>
			FxTemperatureSystemState = 60,
			FxTemperatureSystemFlag = 61,
			FxTemperatureSystemAction = 62,
			FxTemperatureSystemAlgorithmState = 63,
			FxTemperatureSystemPumpState = 64,
			#endregion FxTemperatureSystem
			#region FxSequence
			FxSequenceState = 65,
			FxSequenceFlag = 66,
			FxSequenceAction = 67,
			FxSequenceNewStartWorkMode = 68,
			#endregion FxSequence
			#region FxAnalogOutput10V
			FxAnalogOutput10VState = 69,
			FxAnalogOutput10VFlags = 70,
			FxAnalogOutput10VAction = 71,
			#endregion FxAnalogOutput10V
			#region FxDctOutputAnalog
			FxDctOutputAnalogState = 72,
			FxDctOutputAnalogFlags = 73,
			FxDctOutputAnalogAction = 74,
			#endregion FxDctOutputAnalog
			#region FxDctOutputDigital
			FxDctOutputDigitalState = 75,
			FxDctOutputDigitalFlags = 76,
			FxDctOutputDigitalAction = 77,
			#endregion FxDctOutputDigital
			#region FxSmartCalendar
			FxSmartCalendarState = 78,
			FxSmartCalendarFlag = 79,
			FxSmartCalendarAction = 80,
			#endregion FxSmartCalendar
			#region FxDctOutputMultistate
			FxDctOutputMultistateState = 81,
			FxDctOutputMultistateFlags = 82,
			FxDctOutputMultistateAction = 83,
			#endregion FxDctOutputMultistate
			#region FxMotor
			FxMotorState = 84,
			FxMotorFlags = 85,
			FxMotorAction = 86,
			FxMotorDigitalAction = 87,
			FxMotorDisableAction = 88,
			FxMotorDisableFlags = 89,
			FxMotorRainStates = 90,
			FxMotorAutomationStates = 91,
			#endregion FxMotor
			#region FxSmartLight
			FxSmartLightState = 92,
			FxSmartLightFlags = 93,
			FxSmartLightFlagsDis = 94,
			FxSmartLightEsStates = 95,
			FxSmartLightRoomStates = 96,
			FxSmartLightOccupancyStates = 97,
			FxSmartLightOutdoorStates = 98,
			FxSmartLightLuxStates = 99,
			FxSmartLightTcStates = 100,
			FxSmartLightSequenceStates = 101,
			FxSmartLightBasicAction = 102,
			FxSmartLightBasicActionScenes = 103,
			FxSmartLightDigitalAction = 104,
			FxSmartLightDisableAction = 105,
			FxSmartLightDisableFlags = 106,
			FxSmartLightSetAction = 107,
			FxSmartLightConstantModeAction = 108,
			FxSmartLightTcModeAction = 109,
			#endregion FxSmartLight

			/// <summary>
			/// Handled together with the FxDctOutputDigital notes in GetNote even though it is
			/// declared outside that region. It takes the next free value after the SmartLight
			/// block.
			/// </summary>
			FxDctOutputDigitalArgument = 110,

			// --- Diagnostic models ---
			SH2MCG24 = 111,          // SH2-MCG-24
			/// <summary>
			/// This member and the other diagnostic model members share one case in GetNote and all
			/// produce the same title-only note.
			/// </summary>
			SmartModuleGeneric = 112,
			SH2D500WXXX = 113,       // SH2-D500W-xxxx-KNX
			SH2RE16A2E230 = 114,     // SH2-RE16A-2E-230
			SBP2WREP230 = 115,       // SBP-2-WRE-P-230
			UWPMM1ULXX = 116,        // FENTATIA-MM-1UL-xx
			SHOWEAGPS = 117,         // SH-O-W-EA-GPS-11-23
			SHDWREXXXXXXX = 118,     // SH-D-WRE-XX-XX-XX-XX
			SHDWWISENXXXX = 119,     // SH-D-W-ISEN-XX-XX-XX
			SHJWEM16A230 = 120,      // SH-J-WEM-16A-230
			SHJWINS04XXX = 121,      // SH-J-W-INS-04-XX-XXX
			SB2DALIT8230 = 122,      // SB-2-DALI-T-8-230
			DLIMCG024 = 123          // DL-I-MCG-024
		}

		/// <summary>
		/// Cache of every non-null note built so far, created on the first GetNote call for a key
		/// other than None. Lookups scan it linearly by Key. An entry is added only after a lookup
		/// for its key has found none.
		/// </summary>
		private static IList<NoteItem> _repository;
		/// <summary>
		/// Returns the note for a key, building and caching it on first use. It returns null for
		/// None and for any key whose case leaves the item unset. The item handed back is the
		/// cached instance, so repeated calls for one key return the same object.
		/// </summary>
		public static NoteItem GetNote(NoteBac key)
		{
			// This check comes first so a None request neither creates the cache nor scans it.
			if (key == NoteBac.None)
			{
				return null;
			}
			// Lazy creation: the list exists only after the first real request, and later calls
			// reuse it.
			if (_repository == null)
			{
				_repository = new List<NoteItem>();
			}

			// Cache lookup by key. Its cost grows with the number of distinct keys already built,
			// because FirstOrDefault walks the list from the start.
			NoteItem item = _repository.FirstOrDefault(o => o.Key == key);
			if (item == null)
			{
				// Runs only on a cache miss. Each case fetches the function's map from its enum
				// helper and chooses the formatter, so for a non-null result the map helper and
				// Localize() run once per key and their output is frozen into the cached note.
				switch (key)
				{
					// FxAlarm
					#region FxAlarm
					case NoteBac.FxAlarmState:
						// The Alarm notes use the general GetNoteBac and GetNoteBit with explicit
						// labels. With a non-null localization key, GetNoteBac(key, map, "State",
						// "State values", loc) gives the same lines and title as GetNoteState(key,
						// map, loc): "<name> - State values" followed by lines such as State=01:
						// text.
						item = GetNoteBac(key, ObjectModel.Functions.FnAlarm.AlarmEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
						break;
					case NoteBac.FxAlarmFlag:
						// Flag map keys go through GetNoteBit, which prints their base-2 log. A
						// map key of 4 is listed as Bit=02 and a key of 16 as Bit=04.
						item = GetNoteBit(key, ObjectModel.Functions.FnAlarm.AlarmEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
						break;
					case NoteBac.FxAlarmAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnAlarm.AlarmEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
						break;
					case NoteBac.FxAlarmLamp:
						item = GetNoteBac(key, ObjectModel.Functions.FnAlarm.AlarmEnum.GetMapLamp(), "Lamp", "Lamp values", FENTATIA.Localization.Keys.Function.Alarm.DefaultNames.Name);
						break;
					#endregion FxAlarm
					#region FxAstronomicalClock
					case NoteBac.FxAstronomicalClockState:
						// AstronomicalClock uses the fixed-label helpers. Its three notes are
						// titled "<name> - State values", "<name> - Flag values" and "<name> -
						// Action values", and their lines are labelled State, Bit and Action.
						item = GetNoteState(key, ObjectModel.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapState(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
						break;
					case NoteBac.FxAstronomicalClockFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
						break;
					case NoteBac.FxAstronomicalClockAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnAstronomicalClock.AstronomicalClockEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.AstronomicalClock.DefaultNames.Name);
						break;
					#endregion FxAstronomicalClock
					#region FxCalendar
					case NoteBac.FxCalendarState:
						item = GetNoteBac(key, ObjectModel.Functions.FnCalendar.CalendarEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
						break;
					case NoteBac.FxCalendarFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnCalendar.CalendarEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
						break;
					case NoteBac.FxCalendarAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnCalendar.CalendarEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.Calendar.DefaultNames.Name);
						break;
					#endregion FxCalendar
					#region FxCarHeating
					case NoteBac.FxCarHeatingState:
						item = GetNoteState(key, ObjectModel.Functions.FnCarHeating.CarHeatingEnum.GetMapState(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
						break;
					case NoteBac.FxCarHeatingFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnCarHeating.CarHeatingEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
						break;
					case NoteBac.FxCarHeatingAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnCarHeating.CarHeatingEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.CarHeating.DefaultNames.Name);
						break;
					#endregion FxCarHeating
					#region FxComparator
					case NoteBac.FxComparatorState:
						item = GetNoteState(key, ObjectModel.Functions.FnComparator.ComparatorEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
						break;
					case NoteBac.FxComparatorFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnComparator.ComparatorEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
						break;
					case NoteBac.FxComparatorAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnComparator.ComparatorEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Comparator.DefaultNames.Name);
						break;
					case NoteBac.FxComparatorMode:
						break;
					case NoteBac.FxComparatorModeInput:
						break;
					#endregion FxComparator
					#region FxCounter
					case NoteBac.FxCounterState:
						item = GetNoteState(key, ObjectModel.Functions.FnCounter.CounterEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
						break;
					case NoteBac.FxCounterFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnCounter.CounterEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnCounter.CounterEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Counter.DefaultNames.Name);
						break;
					#endregion FxCounter
					#region FxCounterAlarm
					case NoteBac.FxCounterAlarmState:
						item = GetNoteBac(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAlarmFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAlarmAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAlarmTimeUnit:
						// TimeUnit, StateLamp and ControlMode maps are plain value maps, so
						// GetNoteBac prints their keys unchanged with the label given here. A
						// TimeUnit entry keyed 1 prints as Val=01.
						item = GetNoteBac(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapTimeUnit(), "Val", "Time Unit values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAlarmStateLamp:
						item = GetNoteBac(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					case NoteBac.FxCounterAlarmContrlMode:
						item = GetNoteBac(key, ObjectModel.Functions.FnCounterAlarm.CounterAlarmEnum.GetMapControlMode(), "Mode", "Control Mode values", FENTATIA.Localization.Keys.Function.CounterAlarm.DefaultNames.Name);
						break;
					#endregion FxCounterAlarm
					#region FxHourCounter
					case NoteBac.FxHourCounterState:
						item = GetNoteBac(key, ObjectModel.Functions.FnHourCounter.HourCounterEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
						break;
					case NoteBac.FxHourCounterFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnHourCounter.HourCounterEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
						break;
					case NoteBac.FxHourCounterAction:
						// The argument 2 is passed unchanged to the HourCounter action map helper,
						// and that helper decides what it selects. The resulting map is formatted
						// like any other action map.
						item = GetNoteBac(key, ObjectModel.Functions.FnHourCounter.HourCounterEnum.GetMapAction(2), "Action", "Action values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
						break;
					case NoteBac.FxHourCounterTimeUnit:
						item = GetNoteBac(key, ObjectModel.Functions.FnHourCounter.HourCounterEnum.GetMapTimeUnit(), "Val", "Time Unit values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
						break;
					case NoteBac.FxHourCounterStateLamp:
						item = GetNoteBac(key, ObjectModel.Functions.FnHourCounter.HourCounterEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.HourCounting.DefaultNames.Name);
						break;
					#endregion FxHourCounter
					#region FxIntruderMain
					case NoteBac.FxIntruderMainState:
						item = GetNoteBac(key, ObjectModel.Functions.FnIntruderMain.IntruderMainEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
						break;
					case NoteBac.FxIntruderMainFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnIntruderMain.IntruderMainEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
						break;
					case NoteBac.FxIntruderMainAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnIntruderMain.IntruderMainEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.Alarm.IntruderMain.DefaultNames.Name);
						break;
					#endregion FxIntruderMain
					#region FxIntruderZone
					case NoteBac.FxIntruderZoneState:
						item = GetNoteBac(key, ObjectModel.Functions.FnIntruderZone.IntruderZoneEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
						break;
					case NoteBac.FxIntruderZoneFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnIntruderZone.IntruderZoneEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
						break;
					case NoteBac.FxIntruderZoneAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnIntruderZone.IntruderZoneEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
						break;
					case NoteBac.FxIntruderZoneStateLamp:
						item = GetNoteBac(key, ObjectModel.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateLamp(), "Lamp", "Lamp State values", FENTATIA.Localization.Keys.Function.Alarm.IntruderZone.DefaultNames.Name);
						break;
					#endregion FxIntruderZone
					#region FxMath
					case NoteBac.FxMathConfigFlag:
						// Configuration flags for Math are rendered as bit indexes by
						// GetNoteConfigFlag, under the title "<name> - Configuration flag values".
						item = GetNoteConfigFlag(key, ObjectModel.Functions.FnMath.MathEnum.GetMapConfigFlag(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
						break;
					case NoteBac.FxMathState:
						item = GetNoteState(key, ObjectModel.Functions.FnMath.MathEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
						break;
					case NoteBac.FxMathFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnMath.MathEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
						break;
					case NoteBac.FxMathAction:
						// Math actions use GetNoteActionBit, so their map keys are read as 1-based
						// bit numbers rather than masks. A key of 3 is listed as Bit=02.
						item = GetNoteActionBit(key, ObjectModel.Functions.FnMath.MathEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Math.DefaultNames.Name);
						break;
					#endregion FxMath
					#region FxMultigate
					case NoteBac.FxMultigateConfigFlag:
						item = GetNoteConfigFlag(key, ObjectModel.Functions.FnMultigate.MultigateEnum.GetMapConfigFlag(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
						break;
					case NoteBac.FxMultigateState:
						item = GetNoteState(key, ObjectModel.Functions.FnMultigate.MultigateEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
						break;
					case NoteBac.FxMultigateFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnMultigate.MultigateEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
						break;
					case NoteBac.FxMultigateAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnMultigate.MultigateEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
						break;
					case NoteBac.FxMultigateFormulaState:
						// The formula-state map comes from its own helper. GetNoteFormulaState
						// lays it out like a state note but titles it "<name> - Formula State
						// values".
						item = GetNoteFormulaState(key, ObjectModel.Functions.FnMultigate.MultigateEnum.GetMapStateFormula(), FENTATIA.Localization.Keys.Function.Multigate.DefaultNames.Name);
						break;
					#endregion FxMultigate
					#region FxSequence
					case NoteBac.FxSequenceState:
						item = GetNoteState(key, ObjectModel.Functions.FnSequence.SequenceEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
						break;
					case NoteBac.FxSequenceFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnSequence.SequenceEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
						break;
					case NoteBac.FxSequenceAction:
						// Sequence actions come from GetActionList rather than GetMapAction. Any
						// IDictionary<int, string> is formatted the same way, so only the map's
						// content differs.
						item = GetNoteAction(key, ObjectModel.Functions.FnSequence.SequenceEnum.GetActionList(), FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
						break;
					case NoteBac.FxSequenceNewStartWorkMode:
						// The field label contains spaces and is used verbatim, so each line reads
						// like "Start work mode=01: text".
						item = GetNoteBac(key, ObjectModel.Functions.FnSequence.SequenceEnum.GetNewStartWorkModeList(), "Start work mode", "Start work mode values", FENTATIA.Localization.Keys.Function.Sequence.DefaultNames.Name);
						break;
					#endregion FxSequence
					#region FxSiren
					case NoteBac.FxSirenState:
						item = GetNoteBac(key, ObjectModel.Functions.FnSiren.SirenEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
						break;
					case NoteBac.FxSirenFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnSiren.SirenEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
						break;
					case NoteBac.FxSirenAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSiren.SirenEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.Alarm.Siren.DefaultNames.Name);
						break;
					#endregion FxSiren
					#region FxTemperatureZone
					case NoteBac.FxTemperatureZoneConfigFlag:
						// TemperatureZone configuration flags go through GetNoteBit rather than
						// GetNoteConfigFlag. Their keys still print as bit indexes, but the title
						// is the one given here: "<name> - Configuration Flag Bits".
						item = GetNoteBit(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapConfigFlag(), "Bit", "Configuration Flag Bits", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapState(), "State", "State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneFlag:
						item = GetNoteBit(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneAction:
						// Although it is labelled Bit, this action map goes through GetNoteBac, so
						// each line shows the map key itself rather than its base-2 log. A key of
						// 8 prints as Bit=08.
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapAction(), "Bit", "Action bit commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneDisable:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapDisable(), "Disable", "Disable commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneSpSel:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapActivateSet(), "Set", "Activate Set point commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneFanMode:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanMode(), "Mode", "Activate Fan mode commands", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneCntrlState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapStateCntrl(), "State", "Control state values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneCntrlFlag:
						// Control flags go through GetNoteBit, so each key prints as its bit index
						// under the label Bit.
						item = GetNoteBit(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFlagCtrl(), "Bit", "Control flag values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneStateSp:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapSpState(), "State", "Set Point Selected", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneAuxState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapAuxState(), "State", "Auxiliary Control State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneFanState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanState(), "State", "Fan Control State values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneCntrlMode:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapControlMode(), "Mode", "Control Mode values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneAuxAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapAuxAction(), "Action", "Auxiliary Action values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneFanSpeedNumber:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetMapFanSpeedNumber(), "Value", "Fan Speed Number values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureZoneSafeMode:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureZone.TemperatureZoneEnum.GetSafeModeList(), "Value", "Safe Mode values", FENTATIA.Localization.Keys.Function.TemperatureZone.DefaultNames.Name);
						break;
					#endregion FxTemperatureZone
					#region FxSwitch
					case NoteBac.FxSwitchState:
						item = GetNoteState(key, ObjectModel.Functions.FnSwitch.SwitchEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
						break;
					case NoteBac.FxSwitchFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnSwitch.SwitchEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
						break;
					case NoteBac.FxSwitchAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnSwitch.SwitchEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Switch.DefaultNames.Name);
						break;
					#endregion FxSwitch
					#region FxTimerDelay
					case NoteBac.FxTimerDelayState:
						item = GetNoteState(key, ObjectModel.Functions.FnTimerDelay.TimerDelayEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
						break;
					case NoteBac.FxTimerDelayFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnTimerDelay.TimerDelayEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
						break;
					case NoteBac.FxTimerDelayAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnTimerDelay.TimerDelayEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Timer.Delay.DefaultNames.Name);
						break;
					#endregion FxTimerDelay
					#region FxTimerInterval
					case NoteBac.FxTimerIntervalState:
						item = GetNoteState(key, ObjectModel.Functions.FnTimerInterval.TimerIntervalEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
						break;
					case NoteBac.FxTimerIntervalFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnTimerInterval.TimerIntervalEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
						break;
					case NoteBac.FxTimerIntervalAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnTimerInterval.TimerIntervalEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Timer.Interval.DefaultNames.Name);
						break;
					#endregion FxTimerInterval
					#region FxTimerRecycle
					case NoteBac.FxTimerRecycleState:
						item = GetNoteState(key, ObjectModel.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
						break;
					case NoteBac.FxTimerRecycleFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
						break;
					case NoteBac.FxTimerRecycleAction:
						item = GetNoteAction(key, ObjectModel.Functions.FnTimerRecycle.TimerRecycleEnum.GetMapAction(), FENTATIA.Localization.Keys.Function.Timer.Recycle.DefaultNames.Name);
						break;
					#endregion FxTimerRecycle
					#region Resolution
					case NoteBac.Resolution:
						// Resolution belongs to no function, so no localization key is passed.
						// GetNoteBac then uses the bare title "Resolution values", with no leading
						// name or separator.
						item = GetNoteBac(key, FENTATIA.Common.Resolution.GetMapResolution(), "Resolution", "Resolution values", null);
						break;
					#endregion
					#region FxTemperatureSystem
					case NoteBac.FxTemperatureSystemState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureSystemFlag:
						// The TemperatureSystem flag map is passed to GetNoteBac, so its keys
						// print as they are. The Flags notes of AnalogOutput10V and the DctOutput
						// functions below do the same, while the flag notes built with GetNoteBit
						// or GetNoteFlag print bit indexes.
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureSystemAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetActionList(), "Action", "Action values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureSystemAlgorithmState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetAlgorithmMapState(), "State", "Algorithm State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
						break;
					case NoteBac.FxTemperatureSystemPumpState:
						item = GetNoteBac(key, ObjectModel.Functions.FnTemperatureSystem.TemperatureSystemEnum.GetPumpMapState(), "State", "Pump State values", FENTATIA.Localization.Keys.Function.TemperatureSystem.DefaultNames.Name);
						break;
					#endregion FxTemperatureSystem
					#region FxAnalogOutput10V
					case NoteBac.FxAnalogOutput10VState:
						item = GetNoteBac(key, ObjectModel.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
						break;
					case NoteBac.FxAnalogOutput10VFlags:
						item = GetNoteBac(key, ObjectModel.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
						break;
					case NoteBac.FxAnalogOutput10VAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnAnalogOutput10V.AnalogOutput10VEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.AnalogOutput10V.DefaultNames.Name);
						break;
					#endregion FxAnalogOutput10V
					#region FxDctOutputAnalog
					case NoteBac.FxDctOutputAnalogState:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputAnalogFlags:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputAnalogAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputAnalog.DctOutputAnalogEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.DctOutputAnalog.DefaultNames.Name);
						break;
					#endregion FxDctOutputAnalog
					#region FxDctOutputDigital
					case NoteBac.FxDctOutputDigitalState:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputDigitalFlags:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputDigitalAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
						break;
					// The argument note is declared apart from this region in the enum but is
					// built here with the other DctOutputDigital notes and shares their localized
					// name.
					case NoteBac.FxDctOutputDigitalArgument:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputDigital.DctOutputDigitalEnum.GetMapArgument(), "Argument", "Argument values", FENTATIA.Localization.Keys.Function.DctOutputDigital.DefaultNames.Name);
						break;
					#endregion FxDctOutputDigital
					#region FxDctOutputMultistate
					case NoteBac.FxDctOutputMultistateState:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetStateList(), "State", "State values", FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputMultistateFlags:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetMapFlag(), "Bit", "Flag bit status", FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
						break;
					case NoteBac.FxDctOutputMultistateAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnDctOutputMultistate.DctOutputMultistateEnum.GetMapAction(), "Action", "Action values", FENTATIA.Localization.Keys.Function.DctOutputMultistate.DefaultNames.Name);
						break;
					#endregion FxDctOutputMultistate
					#region FxSmartCalendar
					case NoteBac.FxSmartCalendarState:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartCalendar.SmartCalendarEnum.GetMapState(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
						break;
					case NoteBac.FxSmartCalendarFlag:
						item = GetNoteFlag(key, ObjectModel.Functions.FnSmartCalendar.SmartCalendarEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
						break;
					case NoteBac.FxSmartCalendarAction:
						// SmartCalendar actions come from GetActionList and get the fixed "<name>
						// - Action values" title from GetNoteAction.
						item = GetNoteAction(key, ObjectModel.Functions.FnSmartCalendar.SmartCalendarEnum.GetActionList(), FENTATIA.Localization.Keys.Function.SmartCalendar.DefaultNames.Name);
						break;
					#endregion FxSmartCalendar
					#region FxMotor
					case NoteBac.FxMotorState:
						item = GetNoteState(key, ObjectModel.Functions.FnMotor.MotorEnum.GetMapState(), FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorFlags:
						item = GetNoteFlag(key, ObjectModel.Functions.FnMotor.MotorEnum.GetMapFlag(), FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorAction:
						// Motor state and flags use the fixed-title helpers. The action-type notes
						// from here on use GetNoteBac with their own titles, so each can be told
						// apart under the same localized name.
						item = GetNoteBac(key, ObjectModel.Functions.FnMotor.MotorEnum.GetActionMap(), "Action", "Motor action", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorDigitalAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnMotor.MotorEnum.GetDigitalCmdMap(), "Action", "Digital automation action", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorDisableAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnMotor.MotorEnum.GetDisableCommandMap(), "Action", "Disable action", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorDisableFlags:
						// The disable-flags note is built from the automation list map via
						// GetNoteBit. The printed index matches a bit position only when that
						// map's keys are positive powers of two.
						item = GetNoteBit(key, ObjectModel.Functions.FnMotor.MotorEnum.GetAutomationListMap(), "Bit", "Disable action flags", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorRainStates:
						item = GetNoteBac(key, ObjectModel.Functions.FnMotor.MotorEnum.GetRainStatesMap(), "State", "Rain automation state values", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					case NoteBac.FxMotorAutomationStates:
						item = GetNoteBac(key, ObjectModel.Functions.FnMotor.MotorEnum.GetAutomationStatesMap(), "State", "Automation state values", FENTATIA.Localization.Keys.Function.Motor.DefaultNames.Name);
						break;
					#endregion FxMotor
					#region FxSmartLight
					case NoteBac.FxSmartLightState:
						// The main SmartLight state note uses GetNoteBac with its own title. The
						// seven sub-state notes below use GetNoteState, so they all carry the same
						// "<name> - State values" title and differ only in their lines.
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStates(), "State", "Function status values", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightFlags:
						item = GetNoteBit(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetMapFlag(), "Bit", "Status values (bit field)", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightFlagsDis:
						item = GetNoteBit(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetMapFlagDis(), "Bit", "Automations values (bit field)", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightEsStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateEnergySaveMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightRoomStates:
						// RoomStates and OutdoorStates read the same map helper but are separate
						// keys. They are cached as two NoteItem entries with identical lines and
						// titles.
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateCompMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightOccupancyStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateOccupancyMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightOutdoorStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateCompMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightLuxStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateCtrlLuxMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightTcStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateTableTcMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightSequenceStates:
						item = GetNoteState(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetStateSequenceMap(), FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightBasicAction:
						// The value 0xFFFFFE is passed unchanged to GetActionBasicMap, and its
						// effect is decided inside that helper. The returned map is then printed
						// with raw keys.
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetActionBasicMap(0xFFFFFE), "Action", "Actions", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightBasicActionScenes:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetActionSceneMap(), "Action", "Scene argument", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightDigitalAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetDigitalCmdMap(), "Action", "Digital automation action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightDisableAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetDisableCommandMap(), "Action", "Disable action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightDisableFlags:
						// Disable flags use GetNoteBit, so their keys print as bit indexes under
						// the label Bit.
						item = GetNoteBit(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetDisableFlagsMap(), "Bit", "Disable automation argument (bit field)", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightSetAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetActionSimpleSetMap(), "Action", "Set scene action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightConstantModeAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetModeCtrlMap(), "Action", "Constant mode action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					case NoteBac.FxSmartLightTcModeAction:
						item = GetNoteBac(key, ObjectModel.Functions.FnSmartLight.SmartLightEnum.GetModeTcMap(), "Action", "Tc mode action", FENTATIA.Localization.Keys.Function.SmartLight.DefaultNames.Name);
						break;
					#endregion FxSmartLight
					#region "Diagnostic Note items"
					// All diagnostic model keys fall through to one shared body. Adding a model
					// member needs a case label here, or GetNote returns null for it.
					case NoteBac.SH2MCG24:
					case NoteBac.SmartModuleGeneric:
					case NoteBac.SH2D500WXXX:
					case NoteBac.SH2RE16A2E230:
					case NoteBac.SBP2WREP230:
					case NoteBac.UWPMM1ULXX:
					case NoteBac.SHOWEAGPS:
					case NoteBac.SHDWREXXXXXXX:
					case NoteBac.SHDWWISENXXXX:
					case NoteBac.SHJWEM16A230:
					case NoteBac.SHJWINS04XXX:
					case NoteBac.SB2DALIT8230:
					case NoteBac.DLIMCG024:
						// Diagnostic notes carry no map and no value lines, only the fixed title
						// "Diagnostic Bit". The title is not localized, and the item is cached
						// like any other non-null result.
						item = new NoteItem(key, null, null, "Diagnostic Bit");
						break;
						#endregion "Diagnostic Note items"
				}
				// Only non-null items are cached. A key whose case leaves item null returns null,
				// and the lookup and switch run again on every later call for that key.
				if (item is not null)
				{
					_repository.Add(item);
				}
			}
			// On a cache hit this is the stored instance. On a miss it is the newly built item, or
			// null.
			return item;
		}

		/// <summary>
		/// General formatter behind most notes: field is the line label and title the text after
		/// the localized name. The map is passed on to the NoteItem together with the formatted
		/// lines. A null map throws as soon as the loop starts. An empty map gives an empty list,
		/// and the title is still built.
		/// </summary>
		public static NoteItem GetNoteBac(NoteBac key, IDictionary<int, string> map, string field, string title, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			// Each entry becomes one line in the order the map enumerates. Nothing is sorted,
			// filtered or merged here.
			foreach (KeyValuePair<int, string> item in map)
			{
				// Keys are printed as they are, left-padded with zeros to two characters. With
				// field State, an entry 3 → "On" gives "State=03: On"; a key of 12 gives
				// "State=12"; a key of 123 keeps all three digits.
				list.Add(string.Format("{0}={1}: {2}", field, item.Key.ToString().PadLeft(2, '0'), item.Value));
			}
			// The separator is added only together with the localized name, so a null iLoc yields
			// just the bare title. The other formatters add " - " even when there is no name.
			var iLocTitle = iLoc is not null ? iLoc.Localize() + " - " : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + title);
		}
		public static NoteItem GetNoteBit(NoteBac key, IDictionary<int, string> map, string field, string title, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				// The cast truncates toward zero, so a key of 6 (log2 about 2.58) prints as 02,
				// the same index as 4. Two keys can therefore share a printed index.
				int value = (int)Math.Log(item.Key, 2);
				list.Add(string.Format("{0}={1}: {2}", field, value.ToString().PadLeft(2, '0'), item.Value));
			}
			// No separator is attached here; the return statement always inserts " - ". With a
			// null iLoc the title therefore starts with " - " instead of the bare title that
			// GetNoteBac gives.
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - " + title);
		}
		public static NoteItem GetNoteState(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				list.Add(string.Format("State={0}: {1}", item.Key.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - State values");
		}
		/// <summary>
		/// Flag formatter with the same base-2 conversion as GetNoteBit and the fixed label Bit. A
		/// key of 16 prints as Bit=04, and the title ends in " - Flag values".
		/// </summary>
		public static NoteItem GetNoteFlag(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				// Same truncating log2 as in GetNoteBit, so the printed number is a bit index, not
				// the mask value.
				int value = (int)Math.Log(item.Key, 2);
				list.Add(string.Format("Bit={0}: {1}", value.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - Flag values");
		}
		public static NoteItem GetNoteAction(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				list.Add(string.Format("Action={0}: {1}", item.Key.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - Action values");
		}
		/// <summary>
		/// Identical to GetNoteFlag apart from the title, which ends in " - Configuration flag
		/// values". GetNote uses it for the Math and Multigate configuration flags.
		/// </summary>
		public static NoteItem GetNoteConfigFlag(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				int value = (int)Math.Log(item.Key, 2);
				list.Add(string.Format("Bit={0}: {1}", value.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - Configuration flag values");
		}
		/// <summary>
		/// Action formatter for maps whose keys are 1-based bit numbers rather than masks. The
		/// printed index is the key minus one, so keys 1, 2 and 10 print as Bit=00, Bit=01 and
		/// Bit=09. The title matches GetNoteAction's, so only the line labels and numbers differ.
		/// </summary>
		public static NoteItem GetNoteActionBit(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				// Plain subtraction, not a logarithm. Passing a mask-keyed map here would print
				// the mask minus one, for example 8 as Bit=07.
				int value = item.Key - 1;
				list.Add(string.Format("Bit={0}: {1}", value.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - Action values");
		}
		/// <summary>
		/// Lays out lines exactly like GetNoteState but titles the note " - Formula State values",
		/// so a function's formula-state note stays distinguishable from its plain state note.
		/// </summary>
		public static NoteItem GetNoteFormulaState(NoteBac key, IDictionary<int, string> map, ILocalizationKey iLoc)
		{
			IList<string> list = new List<string>();
			foreach (KeyValuePair<int, string> item in map)
			{
				list.Add(string.Format("State={0}: {1}", item.Key.ToString().PadLeft(2, '0'), item.Value));
			}
			var iLocTitle = iLoc is not null ? iLoc.Localize() : string.Empty;

			return new NoteItem(key, map, list, iLocTitle + " - Formula State values");
		}
	}
}
