/*
 * Collects the text fragments that name an element's sub-objects, as static strings.
 * GetMultiStateOutput compares one of them with an ElementQualifier's SecondaryUid using
 * string.Equals. That comparison is ordinal and case-sensitive, so the stored text, not the field
 * name, is what has to match.
 */
namespace FENTATIA.Model.Management.Bacnet
{
    /// <summary>
    /// The struct carries no instance data, so a default or newly created value is empty and only
    /// the static fields matter. The fields are static readonly rather than const, so they cannot
    /// be switch case labels and have to be compared with Equals or ==.
    /// </summary>
    internal struct PartialObjectName
    {
        /// <summary>
        /// Several values below, such as Pir_Action and EnergySave_Delay, contain this same
        /// character.
        /// </summary>
        internal static readonly string Separator = "_";
        internal static readonly string Cmd = "Cmd";
        internal static readonly string State = "State";
        internal static readonly string Diagnostic = "Diagnostic";
        internal static readonly string EnergySave_Delay = "EnergySave_Delay";
        internal static readonly string Lux_Threshold = "Lux_Threshold";
        internal static readonly string LuxRead = "LuxRead";
        internal static readonly string LuxCurrentSet = "LuxCurrentSet";
        internal static readonly string CloudFilter = "CloudFilter";
        internal static readonly string PirRetriggersOnlyIfDimmerIsOff = "PirRetriggersOnlyIfDimmerIsOff";
        internal static readonly string PirAction = "Pir_Action";
        /// <summary>
        /// Here the field name drops the underscore its value has (LuxOffset holds Lux_Offset),
        /// while Lux_Threshold above holds exactly its own name.
        /// </summary>
        internal static readonly string LuxOffset = "Lux_Offset";
        internal static readonly string Delay = "Delay";
        internal static readonly string ArmingDelay = "ArmingDelay";
        internal static readonly string DisarmingDelay = "DisarmingDelay";
        internal static readonly string ResetDelay = "ResetDelay";
        /// <summary>
        /// DelayOFF, DelayON, OnDelay and OffDelay are four distinct strings. Comparison is case-
        /// and order-sensitive, so DelayON and OnDelay never match each other.
        /// </summary>
        internal static readonly string DelayOFF = "DelayOFF";
        internal static readonly string DelayON = "DelayON";
        internal static readonly string OnDelay = "OnDelay";
        internal static readonly string OffDelay = "OffDelay";
        internal static readonly string Step = "Step";
        internal static readonly string InputValue = "InputValue";
        internal static readonly string Ref1 = "Ref1";
        internal static readonly string Ref2 = "Ref2";
        internal static readonly string RefPercMaster = "RefPercMaster";
        internal static readonly string Temperature = "Temperature";
        internal static readonly string HighLimit = "HighLimit";
        internal static readonly string LowLimit = "LowLimit";
        internal static readonly string WarningLimit = "WarningLimit";
        internal static readonly string T_Mode = "T_Mode";
        internal static readonly string Temperature_room = "Temperature_room";
        internal static readonly string Temperature_floor = "Temperature_floor";
        internal static readonly string Active_temperature_set = "Active_temperature_set";
        /// <summary>
        /// From here on, several values differ from their field names. Heating_value holds
        /// Heating_status and Cooling_value holds Cooling_status, so text copied from the field
        /// name would not match.
        /// </summary>
        internal static readonly string Heating_value = "Heating_status";
        internal static readonly string Cooling_value = "Cooling_status";
        internal static readonly string Temperature_system = "Temperature_system";
        internal static readonly string Temperature_external = "Temperature_external";
        internal static readonly string Heat_selection = "Heat_selection";
        internal static readonly string Cool_selection = "Cool_selection";
        internal static readonly string Manual_Heating = "Manual_Heating";
        internal static readonly string T1_Heating = "T1_Heating";
        internal static readonly string T2_Heating = "T2_Heating";
        internal static readonly string T3_Heating = "T3_Heating";
        internal static readonly string Manual_Cooling = "Manual_Cooling";
        internal static readonly string T1_Cooling = "T1_Cooling";
        internal static readonly string T2_Cooling = "T2_Cooling";
        internal static readonly string T3_Cooling = "T3_Cooling";
        internal static readonly string Cooling_Setpoint = "Cooling_Setpoint";
        internal static readonly string Heating_Setpoint = "Heating_Setpoint";
        /// <summary>
        /// These shorten Heating and Cooling to Heat and Cool, unlike the two setpoint values just
        /// above.
        /// </summary>
        internal static readonly string Heating_Ensave_Set = "Heat_Ensave_Setpoint";
        internal static readonly string Cooling_Ensave_Set = "Cool_Ensave_Setpoint";
        /// <summary>
        /// Each *_Offset field holds a *_Deadband value; for example, T1_Heating_Offset is
        /// T1_Heating_Deadband.
        /// </summary>
        internal static readonly string Manual_Heating_Offset = "Manual_Heating_Deadband";
        internal static readonly string T1_Heating_Offset = "T1_Heating_Deadband";
        internal static readonly string T2_Heating_Offset = "T2_Heating_Deadband";
        internal static readonly string T3_Heating_Offset = "T3_Heating_Deadband";
        internal static readonly string Manual_Cooling_Offset = "Manual_Cooling_Deadband";
        internal static readonly string T1_Cooling_Offset = "T1_Cooling_Deadband";
        internal static readonly string T2_Cooling_Offset = "T2_Cooling_Deadband";
        internal static readonly string T3_Cooling_Offset = "T3_Cooling_Deadband";
        internal static readonly string Lux = "Lux";
        internal static readonly string Wind = "Wind";
        /// <summary>
        /// Position holds Position_movement, and TiltAndPosition holds the bare text Position, so
        /// the field named Position does not carry its own name.
        /// </summary>
        internal static readonly string Position = "Position_movement";
        internal static readonly string Tilt = "Position_tilt";
        internal static readonly string TiltAndPosition = "Position";
        internal static readonly string WindWeak = "WindWeak";
        internal static readonly string WindWeakFilter = "WindWeakFilter";
        internal static readonly string WindStrong = "WindStrong";
        internal static readonly string WindStrongFilter = "WindStrongFilter";
        internal static readonly string SetpointValue = "SetpointValue";
        internal static readonly string WorkHourLimit = "WorkHourLimit";
        internal static readonly string MaxRef = "MaxRef";
        internal static readonly string RefZone1 = "RefZone1";
        internal static readonly string RefZone2 = "RefZone2";
        internal static readonly string CorridorLightNightValue = "CorridorLightNightValue";
        internal static readonly string CorridorLightDayValue = "CorridorLightDayValue";
        /// <summary>
        /// CorridorLightAllDayValue holds CorridorLightValue, without the AllDay part.
        /// </summary>
        internal static readonly string CorridorLightAllDayValue = "CorridorLightValue";
        internal static readonly string RestoreTimeout = "RestoreTimeout";
        internal static readonly string LuxHighLimit = "LuxHighLimit";
        internal static readonly string LuxLowLimit = "LuxLowLimit";
        internal static readonly string TempHighLimit = "TempHighLimit";
        internal static readonly string TempLowLimit = "TempLowLimit";
        /// <summary>
        /// There is no S1 field alongside S2 to S5; the S1 text appears only inside TriggerS1Action
        /// further down.
        /// </summary>
        internal static readonly string S2 = "S2";
        internal static readonly string S3 = "S3";
        internal static readonly string S4 = "S4";
        internal static readonly string S5 = "S5";
        internal static readonly string Offset = "Offset";
        internal static readonly string OutputOffset = "Output_offset";
        internal static readonly string AutogalroTianableTimer = "AutogalroTianableTimer";
        internal static readonly string EnergySaveTimer = "EnergySave_Timer";
        /// <summary>
        /// DimmerPercentage holds Dimmer_Percentage, but the zone variants hold
        /// DimmerPercentage_Zone1 and DimmerPercentage_Zone2, with the underscore in a different
        /// place.
        /// </summary>
        internal static readonly string DimmerPercentage = "Dimmer_Percentage";
        internal static readonly string DimmerPercentageZone1 = "DimmerPercentage_Zone1";
        internal static readonly string DimmerPercentageZone2 = "DimmerPercentage_Zone2";
        internal static readonly string DisableAutomationDelay = "DisableAutomation_Delay";
        internal static readonly string DpoTimeout = "Dpo_Timeout";
        internal static readonly string MaxEntryExitCounter = "Max_Entry_Exit_Counter";
        internal static readonly string MaxEntryCounter = "Max_Entry_Counter";
        internal static readonly string MaxExitCounter = "Max_Exit_Counter";
        internal static readonly string OverWriteEntryExitCounter = "OverWrite_Entry_Exit_Counter";
        internal static readonly string OverWriteEntryCounter = "OverWrite_Entry_Counter";
        internal static readonly string OverWriteExitCounter = "OverWrite_Exit_Counter";
        internal static readonly string CarsInTransit = "Cars_In_Transit";
        /// <summary>
        /// The only value containing spaces, and they take part in any comparison.
        /// </summary>
        internal static readonly string TotalAvailableBays = "Total available bays";
        internal static readonly string OverTotalAvailable = "Over_Total_Available";
        internal static readonly string OverWriteAvailableBays = "OverWrite_Available_Bays";
        internal static readonly string OverWriteCarInTransit = "OverWrite_Car_In_Transit";
        internal static readonly string OverWriteOverTotalAvailable = "OverWrite_Over_Total_Available";
        internal static readonly string WorkingStatus = "Working_Status";
        internal static readonly string AutomationStatus = "Automation_Status";
        internal static readonly string DimmerSet = "Dimmer_Set";
        internal static readonly string ConstantSet = "Constant_Set";
        internal static readonly string TcSet = "Tc_Set";
        internal static readonly string MasterLevel = "Master_Level";
        internal static readonly string Slave1Level = "Slave1_Level";
        internal static readonly string Slave2Level = "Slave2_Level";
        internal static readonly string Tc = "Tc";
        /// <summary>
        /// LuxCurrent holds Lux_Current. It is distinct from LuxCurrentSet, whose value has no
        /// underscore.
        /// </summary>
        internal static readonly string LuxCurrent = "Lux_Current";
        internal static readonly string LuxEstimated = "Lux_Estimated";
        internal static readonly string LuxAutomation = "Lux_Automation";
        internal static readonly string DisableTimer = "Disable_Timer";
        internal static readonly string ConstantTimer = "Constant_Timer";
        internal static readonly string ColourTimer = "Colour_Timer";
        internal static readonly string RefreshTimer = "Refresh_Timer";
        internal static readonly string Enable = "Enable";
        internal static readonly string Level = "Level";
        internal static readonly string Option = "Option";
        internal static readonly string StepEnable = "Step_Enable";
        /// <summary>
        /// GetMultiStateOutput matches this against SecondaryUid to give smart lights group 26,
        /// whose first state carries the same text.
        /// </summary>
        internal static readonly string TriggerS1Action = "Trigger_S1_Action";
        internal static readonly string VirtualOffThreshold = "Virtual_Off_Threshold";
        internal static readonly string VirtualOffHysteresis = "Virtual_Off_Hysteresis";
        internal static readonly string VirtualOffDelayOn = "Virtual_Off_DelayOn";
        internal static readonly string RoomLuxFailState = "Room_Lux_Fail_State";
        internal static readonly string StepTime = "Step_Time";
        internal static readonly string TotalExecutionTime = "TotalExecution_Time";
        internal static readonly string StepRemainingTime = "StepRemaining_Time";
        internal static readonly string RemainingTime = "Remaining_Time";
        internal static readonly string TimerOff = "Timer_Off";
    }
}
