/*
 * Holds the live readings of each kind of legacy function, with one class per kind, all derived
 * from LiveDataOptionLegacyFunction so they share its state, timestamp and diagnostic fields. Each
 * class is a plain data holder with no behaviour. Apart from the siren class, the setters are
 * internal, so code in this assembly fills the objects and other assemblies can only read them.
 * Most classes redeclare the same override, automation and PIR flags plus a disable-automation
 * timer instead of inheriting them, so code that reads those members must work with the concrete
 * type. Nullable properties stay null until assigned, while plain bool and double properties read
 * false and 0.
 */
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction;
using static FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction;
using static FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TemperatureZoneFunction;

namespace FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent
{
    /// <summary>
    /// Adds no members, so an instance carries only the base-class fields and its runtime type
    /// alone tells this function kind apart.
    /// </summary>
    public class LiveDataOptionLegacyFunctionAnalogMath : LiveDataOptionLegacyFunction
    {
    }

    public class LiveDataOptionLegacyFunctionCalendar : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// Stored as a nullable double, not a bool, so any numeric state can be held, and an unset
        /// value reads as null rather than as a false or zero state.
        /// </summary>
        public double? EnableState { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionComparator : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// Nullable enum, so "no comparator type assigned" is null and stays distinct from every
        /// member of ComparatorTypeUsed.
        /// </summary>
        public LiveSignalInfo_ComparatorFunction.ComparatorTypeUsed? ReferenceComparatorType { get; internal set; }

        /// <summary>
        /// The timer and input readings are nullable doubles, so a reading of 0 is a real value and
        /// null is what an unset reading looks like.
        /// </summary>
        public double? TimerOn { get; internal set; }
        public double? TimerOff { get; internal set; }
        public double? AnalogInputValue { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionControlOnOff : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// This is the first class to declare the group of two override flags, an
        /// automation-disabled flag, a PIR flag and a nullable disable-automation timer. The group
        /// is redeclared in each class that has it, so a change to it must be repeated in every one
        /// of them.
        /// </summary>
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionDigitalTimer : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// Fully qualified because the BasicFunction namespace is not among this file's usings, and
        /// null until a timer type is assigned.
        /// </summary>
        public FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction.LiveSignalInfo_DigitalTimerFunction.TimerType? TimerType { get; internal set; }

        /// <summary>
        /// The on and off delays are kept apart and nullable, so one can be set while the other
        /// stays null.
        /// </summary>
        public double? DelayOnTimer { get; internal set; }
        public double? DelayOffTimer { get; internal set; }
    }

    /// <summary>
    /// Like the analog math class, this adds nothing to the base members and is told apart only by
    /// its type.
    /// </summary>
    public class LiveDataOptionLegacyFunctionAstronomicalClock : LiveDataOptionLegacyFunction
    {

    }

    /// <summary>
    /// Adds no members. It is a different type from the DPO function class further down, which
    /// carries the override group and counters.
    /// </summary>
    public class LiveDataOptionLegacyFunctionDpo : LiveDataOptionLegacyFunction
    {

    }

    /// <summary>
    /// Has exactly the control on/off members and no readings of its own.
    /// </summary>
    public class LiveDataOptionLegacyFunctionDuplineDigitalThermostat : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has exactly the shared override and automation group and no dimmer-specific readings.
    /// </summary>
    public class LiveDataOptionLegacyFunctionDuplineDimmer : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has only the shared override and automation group.
    /// </summary>
    public class LiveDataOptionLegacyFunctionDuplineRollerblinds : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has only the shared override and automation group.
    /// </summary>
    public class LiveDataOptionLegacyFunctionDuplineWindow : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has only the shared override and automation group.
    /// </summary>
    public class LiveDataOptionLegacyFunctionFastDisplay : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has only the shared override and automation group.
    /// </summary>
    public class LiveDataOptionLegacyFunctionGroupLightCommand : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    /// <summary>
    /// Has only the shared override and automation group.
    /// </summary>
    public class LiveDataOptionLegacyFunctionMultigate : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionPlayback : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// ActiveOutput and CountdownTimer appear with the same types on the sequence and sequence
        /// dimmer classes. Code that handles all three needs one branch per type, because no common
        /// base declares them.
        /// </summary>
        public int? ActiveOutput { get; internal set; }
        public double? CountdownTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionSiren : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// Has the same members as the digital timer class, but the setters are public, so code
        /// outside this assembly can also assign them.
        /// </summary>
        public FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction.LiveSignalInfo_DigitalTimerFunction.TimerType? TimerType { get; set; }

        public double? DelayOnTimer { get; set; }
        public double? DelayOffTimer { get; set; }
    }

    public class LiveDataOptionLegacyFunctionSystemFunction : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// Nullable bools give three states: true, false, or null when that Modbus status was never
        /// assigned.
        /// </summary>
        public bool? ModbusSlaveStatus { get; internal set; }
        public bool? ModbusMasterStatus { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionZoneAlarm : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The arming and disarming timers are separate nullable doubles, so either can be present
        /// without the other.
        /// </summary>
        public double? ArmingTimer { get; internal set; }
        public double? DisarmingTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionTwinOutputGroup : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// WorkHourCounter also appears on the single twin output class with the same nullable
        /// double type.
        /// </summary>
        public double? WorkHourCounter { get; internal set; }

        /// <summary>
        /// The output counts are held as nullable doubles, not ints, so they keep whatever numeric
        /// form was assigned. Each stays null until set.
        /// </summary>
        public double? OutputsConnected { get; internal set; }
        public double? OutputsAvailable { get; internal set; }
        public double? OutputsService { get; internal set; }
        public double? OutputsFault { get; internal set; }
        
        public double? OutputsToActivate { get; internal set; }
        public double? OutputsActivated { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionTwinOutput : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// ErrorState and WarningLimitReached are doubles rather than bools, so they hold a numeric
        /// state, not just a flag.
        /// </summary>
        public double? ErrorState { get; internal set; }
        public double? WorkHourCounter { get; internal set; }
        public double? WarningLimitReached { get; internal set; }
        public double? WorkingTimeLimit { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionTemperatureZone : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }
        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The temperatures and setpoints are nullable doubles, so 0 is a valid reading and null is
        /// an unset one.
        /// </summary>
        public double? TRoom { get; internal set; }
        public double? SetpointValueHeating { get; internal set; }
        public double? SetpointValueCooling { get; internal set; }
        public double? OnHeatActiveSetpoint { get; internal set; }
        public double? OnCoolActiveSetpoint { get; internal set; }
        public double? TSystem { get; internal set; }
        public double? TExternal { get; internal set; }

        /// <summary>
        /// These are nullable, so Thresholds is a value type, and either side can be absent
        /// independently.
        /// </summary>
        public Thresholds? HeatTxActive { get; internal set; }
        public Thresholds? CoolTxActive { get; internal set; }

        /// <summary>
        /// These heat and cool override flags sit beside the general IsOverrideOn and IsOverrideOff
        /// and are separate from them. As plain bools they read false until set.
        /// </summary>
        public bool IsOverride_CoolOn { get; internal set; }
        public bool IsOverride_HeatOn { get; internal set; }
        public bool IsOverride_CoolOff { get; internal set; }
        public bool IsOverride_HeatOff { get; internal set; }

        public double? AnalogueOutHeatingValue { get; internal set; }
        public double? AnalogueOutCoolingValue { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionSmokeWaterAlarm : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// Nullable, so a missing alarm state reads as null instead of as the first AlarmState
        /// member.
        /// </summary>
        public AlarmState? FunctionAlarmState { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionSequence : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// ActiveOutput and CountdownTimer have the same shape as on the playback and sequence
        /// dimmer classes.
        /// </summary>
        public int? ActiveOutput { get; internal set; }
        public double? CountdownTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionSequenceDimmer : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// ActiveOutput and CountdownTimer have the same shape as on the playback and sequence
        /// classes.
        /// </summary>
        public int? ActiveOutput { get; internal set; }
        public double? CountdownTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionMzc : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// Stored as a nullable double, so a count of 0 and an unassigned value stay
        /// distinguishable.
        /// </summary>
        public double? CarsInTransit { get; internal set; }

        public double? OverTotalAvailable { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionHourCounting : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// WorkHourSet is a three-state flag, and WarningLimit is a nullable double that is null
        /// until assigned.
        /// </summary>
        public bool? WorkHourSet { get; internal set; }
        public double? WarningLimit { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionGroupAlarm : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// This group timer is separate from DisableAutomationTimer. Both are nullable doubles.
        /// </summary>
        public double? GroupAutomationTimer { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionDuplineTemperatureRegulation : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The temperatures are nullable doubles, and the cooling and heating statuses are numeric
        /// rather than bool.
        /// </summary>
        public double? RoomTemperature { get; internal set; }
        public double? FloorTemperature { get; internal set; }
        public double? ActiveTemperatureSet { get; internal set; }
        public double? CoolingStatus { get; internal set; }
        public double? HeatingStatus { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionDpoFunction : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The combined, entry and exit counters are independent nullable doubles, and nothing here
        /// keeps them consistent with one another.
        /// </summary>
        public double? EntryExitCounter { get; internal set; }
        public double? EntryCounter { get; internal set; }
        public double? ExitCounter { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionDimmerDali : LiveDataOptionLegacyFunction
    {
        /// <summary>
        /// Unlike the other classes with the override flags, this one has no
        /// DisableAutomationTimer.
        /// </summary>
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        /// <summary>
        /// Each working-mode flag is an independent nullable bool. Several can be true at once, and
        /// any can be null when unassigned.
        /// </summary>
        public bool? WorkingModeStateLuxActive { get; internal set; }
        public bool? WorkingModeStateAutoColour { get; internal set; }
        public bool? WorkingModeStateForceActive { get; internal set; }
        public bool? WorkingModeStateDisableAutomationActive { get; internal set; }
        public bool? WorkingModeStateVirtualOffActive { get; internal set; }
        public bool? WorkingModeStateLuxSafeActive { get; internal set; }
        public bool? WorkingModeStateDimmerSafeActive { get; internal set; }

        /// <summary>
        /// The automation-state flags are nullable bools in the same way, each set on its own.
        /// </summary>
        public bool? AutomationStateRoomPresenceStatus { get; internal set; }
        public bool? AutomationStateNightTimeStatus { get; internal set; }
        public bool? AutomationStateDayTimeStatus { get; internal set; }
        public bool? AutomationStateRtcStatus { get; internal set; }
        public bool? AutomationStateNearPresenceStatus { get; internal set; }

        /// <summary>
        /// The additional smart-light states are nullable ints, so a state of 0 is distinct from an
        /// unset one.
        /// </summary>
        public int? AddStateSmartLightLevelOutputState { get; internal set; }
        public int? AddStateSmartLightColourOutputState { get; internal set; }
        public int? AddStateSmartLightRoomLuxState { get; internal set; }
        public int? AddStateSmartLightRoomSetLuxState { get; internal set; }
        public int? AddStateSmartLightLevelSlave1State { get; internal set; }
        public int? AddStateSmartLightLevelSlave2State { get; internal set; }
        public int? AddStateSmartLightEnergySaveTimeoutState { get; internal set; }
        public int? AddStateSmartLightDisableAutomationTimeoutState { get; internal set; }
        public int? AddStateSmartLightManualColourTimeoutState { get; internal set; }
        public int? AddStateSmartLightDimmerModeTimeoutState { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionCounter : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The rollover and reset markers are nullable bools, and FeedbackStatus is a numeric
        /// value.
        /// </summary>
        public bool? OnRollover { get; internal set; }
        public bool? OnReset { get; internal set; }

        public double? FeedbackStatus { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionConstantLight : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }
        public double? DisableAutomationTimer { get; internal set; }

        public double? LuxSet { get; internal set; }
        public int? DimmerPercentageZone1 { get; internal set; }
        public int? DimmerPercentageZone2 { get; internal set; }
        /// <summary>
        /// This is a plain bool, so it reads false until assigned, with no unset state.
        /// </summary>
        public bool SetupMasterEnabled { get; internal set; }
        public bool? PirMovement { get; internal set; }
        public bool? PirPresence { get; internal set; }
        public int? ManualTarget { get; internal set; }
        public int? AutoTarget { get; internal set; }
        /// <summary>
        /// LuxValue and DimmerPercentage are non-nullable doubles. An unset value reads as 0 and
        /// cannot be told apart from a real zero reading.
        /// </summary>
        public double LuxValue { get; internal set; }
        public double DimmerPercentage { get; internal set; }
        public double? CurrentLuxOffset { get; internal set; }
        public double? AdjustmentValue { get; internal set; }
        public double? EnergySaveTimer { get; internal set; }
        /// <summary>
        /// This lux interval value is held as a nullable int.
        /// </summary>
        public int? ActiveLuxIntervalSysName { get; internal set; }
    }

    public class LiveDataOptionLegacyFunctionCarHeating : LiveDataOptionLegacyFunction
    {
        public bool IsOverrideOff { get; internal set; }
        public bool IsOverrideOn { get; internal set; }
        public bool IsAutomationDisabled { get; internal set; }
        public bool IsPirActive { get; internal set; }

        public double? DisableAutomationTimer { get; internal set; }

        /// <summary>
        /// The temperature and feedback additional states are nullable doubles.
        /// </summary>
        public double? AddState_Temperature { get; internal set; }
        public double? AddState_Feedback { get; internal set; }
    }
}
