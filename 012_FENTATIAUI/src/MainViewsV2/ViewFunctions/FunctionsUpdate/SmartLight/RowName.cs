/*
 * Declares a fixed set of string keys for the smart-light view, held as public constants on one
 * class so other code can use the same text without retyping literals. Each value is spelled
 * exactly like its field name, so nameof(RowName.Algorithm) and RowName.Algorithm give the same
 * string. The keys come in runs: a short key is often followed by related keys that share its stem
 * and add suffixes such as Level, Tc, Enable, Time, Delay or Action. Because the members are
 * const, callers compile the text into their own code, so changing a value reaches them only after
 * they are rebuilt.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight
{
	/// <summary>
	/// Holds only const fields and no instance state, so nothing needs to be created or initialized
	/// before use; each key is read as RowName.Name. C# requires field names in one class to
	/// differ, and every value here copies its field name, so no two keys share the same text; a
	/// new key that keeps this rule stays unique as well.
	/// </summary>
	public class RowName
	{
		/// <summary>
		/// Stands alone before the numbered scene keys, which start at 2: there are no GrpScene1
		/// keys.
		/// </summary>
		public const string GrpPredefinedScene = "GrpPredefinedScene";

		/// <summary>
		/// Scenes 2 through 5 each have three keys, the bare name plus Level and Tc suffixes, so
		/// adding another scene in this pattern means adding all three.
		/// </summary>
		public const string GrpScene2 = "GrpScene2";

		public const string GrpScene2Level = "GrpScene2Level";

		public const string GrpScene2Tc = "GrpScene2Tc";

		public const string GrpScene3 = "GrpScene3";

		public const string GrpScene3Level = "GrpScene3Level";

		public const string GrpScene3Tc = "GrpScene3Tc";

		public const string GrpScene4 = "GrpScene4";

		public const string GrpScene4Level = "GrpScene4Level";

		public const string GrpScene4Tc = "GrpScene4Tc";

		public const string GrpScene5 = "GrpScene5";

		public const string GrpScene5Level = "GrpScene5Level";

		public const string GrpScene5Tc = "GrpScene5Tc";

		/// <summary>
		/// Unlike the scene keys, the keys after Algorithm do not repeat its stem; they carry a
		/// SmartLight prefix instead.
		/// </summary>
		public const string Algorithm = "Algorithm";
		
		public const string SmartLightStartFromCalLevel = "SmartLightStartFromCalLevel";
		
		public const string SmartLightUpRegulationTime = "SmartLightUpRegulationTime";
		
		public const string SmartLightDownRegulationTime = "SmartLightDownRegulationTime";
		
		public const string SmartLightForceUpdateDelta = "SmartLightForceUpdateDelta";
		
		public const string SmartLightDimmerModeTimeout = "SmartLightDimmerModeTimeout";

		public const string SmartLightDisableDimmerWhenOff = "SmartLightDisableDimmerWhenOff";

		/// <summary>
		/// Comes before four numbered calibration sets, each with Reference, Measure and Level
		/// keys, 12 in all, with one DayLightK key after them.
		/// </summary>
		public const string RoomLuxCalibration = "RoomLuxCalibration";

		public const string SmartLightLuxCalReference1 = "SmartLightLuxCalReference1";

		public const string SmartLightLuxCalMeasure1 = "SmartLightLuxCalMeasure1";

		public const string SmartLightLuxCalLevel1 = "SmartLightLuxCalLevel1";

		public const string SmartLightLuxCalReference2 = "SmartLightLuxCalReference2";

		public const string SmartLightLuxCalMeasure2 = "SmartLightLuxCalMeasure2";

		public const string SmartLightLuxCalLevel2 = "SmartLightLuxCalLevel2";

		public const string SmartLightLuxCalReference3 = "SmartLightLuxCalReference3";

		public const string SmartLightLuxCalMeasure3 = "SmartLightLuxCalMeasure3";

		public const string SmartLightLuxCalLevel3 = "SmartLightLuxCalLevel3";

		public const string SmartLightLuxCalReference4 = "SmartLightLuxCalReference4";

		public const string SmartLightLuxCalMeasure4 = "SmartLightLuxCalMeasure4";

		public const string SmartLightLuxCalLevel4 = "SmartLightLuxCalLevel4";
		
		public const string SmartLightLuxCalDayLightK = "SmartLightLuxCalDayLightK";

		/// <summary>
		/// The zone calibration keys are one High key and three Low keys: one for Master and two
		/// numbered Slave keys.
		/// </summary>
		public const string ZoneCalibration = "ZoneCalibration";

		public const string SmartLightZoneCalHigh = "SmartLightZoneCalHigh";

		public const string SmartLightZoneCalMasterLow = "SmartLightZoneCalMasterLow";

		public const string SmartLightZoneCalSlave1Low = "SmartLightZoneCalSlave1Low";

		public const string SmartLightZoneCalSlave2Low = "SmartLightZoneCalSlave2Low";

		/// <summary>
		/// Comes before three keys with the same prefix: Threshold, Hysteresis and DelayOn.
		/// </summary>
		public const string VirtualOff = "VirtualOff";

		public const string VirtualOffThreshold = "VirtualOffThreshold";

		public const string VirtualOffHysteresis = "VirtualOffHysteresis";

		public const string VirtualOffDelayOn = "VirtualOffDelayOn";

		/// <summary>
		/// Has no related keys after it; the next key starts the point table.
		/// </summary>
		public const string RoomLuxFailState = "RoomLuxFailState";

		/// <summary>
		/// Comes before eight points, numbered 1 to 8, each with four keys (the bare PointN plus
		/// Enable, Time and Tc), for 32 keys in all.
		/// </summary>
		public const string TableTc = "TableTc";

		/// <summary>
		/// Point keys have no SmartLight prefix, so a name built from parts matches them directly:
		/// "Point" + 3 + "Time" gives "Point3Time", the value of Point3Time; renaming one key
		/// breaks that match.
		/// </summary>
		public const string Point1 = "Point1";

		public const string Point1Enable = "Point1Enable";

		public const string Point1Time = "Point1Time";

		public const string Point1Tc = "Point1Tc";

		public const string Point2 = "Point2";

		public const string Point2Enable = "Point2Enable";

		public const string Point2Time = "Point2Time";

		public const string Point2Tc = "Point2Tc";

		public const string Point3 = "Point3";

		public const string Point3Enable = "Point3Enable";

		public const string Point3Time = "Point3Time";

		public const string Point3Tc = "Point3Tc";

		public const string Point4 = "Point4";

		public const string Point4Enable = "Point4Enable";

		public const string Point4Time = "Point4Time";

		public const string Point4Tc = "Point4Tc";

		public const string Point5 = "Point5";

		public const string Point5Enable = "Point5Enable";

		public const string Point5Time = "Point5Time";

		public const string Point5Tc = "Point5Tc";

		public const string Point6 = "Point6";

		public const string Point6Enable = "Point6Enable";

		public const string Point6Time = "Point6Time";

		public const string Point6Tc = "Point6Tc";

		public const string Point7 = "Point7";

		public const string Point7Enable = "Point7Enable";

		public const string Point7Time = "Point7Time";

		public const string Point7Tc = "Point7Tc";

		public const string Point8 = "Point8";

		public const string Point8Enable = "Point8Enable";

		public const string Point8Time = "Point8Time";

		public const string Point8Tc = "Point8Tc";

		/// <summary>
		/// Stands alone between the point keys and the energy-save keys.
		/// </summary>
		public const string SmartLightManualColourTimeout = "SmartLightManualColourTimeout";

		/// <summary>
		/// Comes before one Delay key and two actions, A and B, each with Level and Tc keys.
		/// </summary>
		public const string EnergySaveTimer = "EnergySaveTimer";

		public const string EnergySaveTimerDelay = "EnergySaveTimerDelay";

		public const string EnergySaveTimerActionA = "EnergySaveTimerActionA";

		public const string EnergySaveTimerActionALevel = "EnergySaveTimerActionALevel";

		public const string EnergySaveTimerActionATc = "EnergySaveTimerActionATc";

		public const string EnergySaveTimerActionB = "EnergySaveTimerActionB";

		public const string EnergySaveTimerActionBLevel = "EnergySaveTimerActionBLevel";

		public const string EnergySaveTimerActionBTc = "EnergySaveTimerActionBTc";

		/// <summary>
		/// The day keys form two halves, On and Off, each with Threshold, Delay, Action,
		/// ActionLevel and ActionTc; the thresholds and delays use the stem Day while the actions
		/// use DayTime.
		/// </summary>
		public const string DayTime = "DayTime";

		public const string DayOnThreshold = "DayOnThreshold";

		public const string DayOnDelay = "DayOnDelay";

		public const string DayTimeOnAction = "DayTimeOnAction";

		public const string DayTimeOnActionLevel = "DayTimeOnActionLevel";

		public const string DayTimeOnActionTc = "DayTimeOnActionTc";

		public const string DayOffThreshold = "DayOffThreshold";

		public const string DayOffDelay = "DayOffDelay";

		public const string DayTimeOffAction = "DayTimeOffAction";

		public const string DayTimeOffActionLevel = "DayTimeOffActionLevel";

		public const string DayTimeOffActionTc = "DayTimeOffActionTc";

		/// <summary>
		/// The night keys mirror the day keys one for one, with Night and NightTime in place of Day
		/// and DayTime, so "DayOnThreshold".Replace("Day", "Night") gives "NightOnThreshold" and
		/// "DayTimeOffAction" becomes "NightTimeOffAction".
		/// </summary>
		public const string NightTime = "NightTime";

		public const string NightOnThreshold = "NightOnThreshold";

		public const string NightOnDelay = "NightOnDelay";

		public const string NightTimeOnAction = "NightTimeOnAction";

		public const string NightTimeOnActionLevel = "NightTimeOnActionLevel";

		public const string NightTimeOnActionTc = "NightTimeOnActionTc";

		public const string NightOffThreshold = "NightOffThreshold";

		public const string NightOffDelay = "NightOffDelay";

		public const string NightTimeOffAction = "NightTimeOffAction";

		public const string NightTimeOffActionLevel = "NightTimeOffActionLevel";

		public const string NightTimeOffActionTc = "NightTimeOffActionTc";

		/// <summary>
		/// Has one shared Delay key, unlike the day and night keys, which keep a separate delay for
		/// On and for Off; its On and Off actions each have Level and Tc keys.
		/// </summary>
		public const string RoomPresence = "RoomPresence";

		public const string RoomPresenceDelay = "RoomPresenceDelay";

		public const string RoomPresenceOnAction = "RoomPresenceOnAction";

		public const string RoomPresenceOnActionLevel = "RoomPresenceOnActionLevel";

		public const string RoomPresenceOnActionTc = "RoomPresenceOnActionTc";

		public const string RoomPresenceOffAction = "RoomPresenceOffAction";

		public const string RoomPresenceOffActionLevel = "RoomPresenceOffActionLevel";

		public const string RoomPresenceOffActionTc = "RoomPresenceOffActionTc";

		/// <summary>
		/// Comes before four steps, A1 to A4, each with six keys (the bare step name plus Enable,
		/// Delay, Action, ActionLevel and ActionTc), for 24 keys in all.
		/// </summary>
		public const string SequenceA = "SequenceA";
		
		public const string SmartLightSeqA1 = "SmartLightSeqA1";

		public const string SmartLightSeqA1Enable = "SmartLightSeqA1Enable";

		public const string SmartLightSeqA1Delay = "SmartLightSeqA1Delay";

		public const string SmartLightSeqA1Action = "SmartLightSeqA1Action";

		public const string SmartLightSeqA1ActionLevel = "SmartLightSeqA1ActionLevel";

		public const string SmartLightSeqA1ActionTc = "SmartLightSeqA1ActionTc";

		public const string SmartLightSeqA2 = "SmartLightSeqA2";

		public const string SmartLightSeqA2Enable = "SmartLightSeqA2Enable";

		public const string SmartLightSeqA2Delay = "SmartLightSeqA2Delay";

		public const string SmartLightSeqA2Action = "SmartLightSeqA2Action";

		public const string SmartLightSeqA2ActionLevel = "SmartLightSeqA2ActionLevel";

		public const string SmartLightSeqA2ActionTc = "SmartLightSeqA2ActionTc";

		public const string SmartLightSeqA3 = "SmartLightSeqA3";

		public const string SmartLightSeqA3Enable = "SmartLightSeqA3Enable";

		public const string SmartLightSeqA3Delay = "SmartLightSeqA3Delay";

		public const string SmartLightSeqA3Action = "SmartLightSeqA3Action";

		public const string SmartLightSeqA3ActionLevel = "SmartLightSeqA3ActionLevel";

		public const string SmartLightSeqA3ActionTc = "SmartLightSeqA3ActionTc";

		public const string SmartLightSeqA4 = "SmartLightSeqA4";

		public const string SmartLightSeqA4Enable = "SmartLightSeqA4Enable";

		public const string SmartLightSeqA4Delay = "SmartLightSeqA4Delay";

		public const string SmartLightSeqA4Action = "SmartLightSeqA4Action";

		public const string SmartLightSeqA4ActionLevel = "SmartLightSeqA4ActionLevel";

		public const string SmartLightSeqA4ActionTc = "SmartLightSeqA4ActionTc";

		/// <summary>
		/// Repeats the SequenceA layout with B in place of A, for 24 more keys; for example
		/// SmartLightSeqA3Delay becomes SmartLightSeqB3Delay.
		/// </summary>
		public const string SequenceB = "SequenceB";
		
		public const string SmartLightSeqB1 = "SmartLightSeqB1";

		public const string SmartLightSeqB1Enable = "SmartLightSeqB1Enable";

		public const string SmartLightSeqB1Delay = "SmartLightSeqB1Delay";

		public const string SmartLightSeqB1Action = "SmartLightSeqB1Action";

		public const string SmartLightSeqB1ActionLevel = "SmartLightSeqB1ActionLevel";

		public const string SmartLightSeqB1ActionTc = "SmartLightSeqB1ActionTc";

		public const string SmartLightSeqB2 = "SmartLightSeqB2";

		public const string SmartLightSeqB2Enable = "SmartLightSeqB2Enable";

		public const string SmartLightSeqB2Delay = "SmartLightSeqB2Delay";

		public const string SmartLightSeqB2Action = "SmartLightSeqB2Action";

		public const string SmartLightSeqB2ActionLevel = "SmartLightSeqB2ActionLevel";

		public const string SmartLightSeqB2ActionTc = "SmartLightSeqB2ActionTc";

		public const string SmartLightSeqB3 = "SmartLightSeqB3";

		public const string SmartLightSeqB3Enable = "SmartLightSeqB3Enable";

		public const string SmartLightSeqB3Delay = "SmartLightSeqB3Delay";

		public const string SmartLightSeqB3Action = "SmartLightSeqB3Action";

		public const string SmartLightSeqB3ActionLevel = "SmartLightSeqB3ActionLevel";

		public const string SmartLightSeqB3ActionTc = "SmartLightSeqB3ActionTc";

		public const string SmartLightSeqB4 = "SmartLightSeqB4";

		public const string SmartLightSeqB4Enable = "SmartLightSeqB4Enable";

		public const string SmartLightSeqB4Delay = "SmartLightSeqB4Delay";

		public const string SmartLightSeqB4Action = "SmartLightSeqB4Action";

		public const string SmartLightSeqB4ActionLevel = "SmartLightSeqB4ActionLevel";

		public const string SmartLightSeqB4ActionTc = "SmartLightSeqB4ActionTc";

		/// <summary>
		/// Comes before two timeout keys, SmartLightDisableTimeout and SmartLightRefreshTimeout.
		/// </summary>
		public const string Others = "Others";

		public const string SmartLightDisableTimeout = "SmartLightDisableTimeout";

		public const string SmartLightRefreshTimeout = "SmartLightRefreshTimeout";

		/// <summary>
		/// Rtc and RtcData end the class; RtcData is the only key here with a Data suffix.
		/// </summary>
		public const string Rtc = "Rtc";

		public const string RtcData = "RtcData";
	}
}
