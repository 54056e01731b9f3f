/*
 * Holds one function's configuration as a flat set of optional values, each property marked with
 * SerializationTagAttribute carrying a FunctionConfigurationTags member, and the class itself
 * marked with a bare SerializationTagAttribute. Scalar settings are nullable value types or
 * strings, so a setting no caller assigned reads as null rather than as zero or false. Repeated
 * entries live in public List<FCSerializableBase> properties, which the constructor creates empty.
 * Callers fill those lists through the add overloads, where the declared type of the argument
 * picks the target list. Three overloads skip an item the list already contains, while the other
 * thirteen append on every call, and nested sections such as timers, scenes and calendar
 * activities are single references that start null.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
   /// <summary>
   /// The class-level attribute takes no tag argument, unlike every property below, each of which
   /// names one FunctionConfigurationTags member.
   /// </summary>
   [SerializationTagAttribute]
   internal class FCPropertyFunction : FCProperty
   {

      /// <summary>
      /// Gives sixteen of the seventeen list properties a fresh empty list, so add overloads and
      /// reads of Count work on a new instance without further setup. Single-object sections are
      /// left at their default of null, and all nullable scalars start as null.
      /// </summary>
      public FCPropertyFunction()
      {
         FxList = new List<FCSerializableBase>();
         DimmerConnectedModule = new List<FCSerializableBase>();

         OscillatorType = new List<FCSerializableBase>();
         ThresholdList = new List<FCSerializableBase>();
         ThresholdEnableList = new List<FCSerializableBase>();
         OffsetList = new List<FCSerializableBase>();
         OscillatorParams = new List<FCSerializableBase>();
         FCAnalogStaticOutputs = new List<FCSerializableBase>();
         RampStopTime = new List<FCSerializableBase>();
         RampStartTime = new List<FCSerializableBase>();
         CurvePoints = new List<FCSerializableBase>();
         // Filter gets an empty list here but has no add overload, so it is filled only by
         // mutating this list or by assigning another one through its setter.
         Filter = new List<FCSerializableBase>();
         AnaloguePidProperties = new List<FCSerializableBase>();
         SlaveZones = new List<FCSerializableBase>();
         EepromTables = new List<FCSerializableBase>();
         MotorModuleSection = new List<FCSerializableBase>();
         // This list alone is set to null instead of an empty list, so it reads as absent until a
         // caller assigns one. add(FCConnectedDimmerFunction) calls Contains on it directly, which
         // means a list has to be assigned before that overload is used.
         ConnectedDimmerFunctions = null;
      }

      /// <summary>
      /// bool? gives three states: null when never set, true, or false. An explicit false therefore
      /// stays distinguishable from a value that was never supplied.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.pir_can_turn_on)]
      public bool? PirCanTurnOn { get; set; }

      /// <summary>
      /// A plain int? with no range check, so any int, including negatives, is stored as given.
      /// Null means no value was assigned.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.pir_action)]
      public int? PirAction { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pir_triggers_only_if_dimmer_is_off)]
      public bool? PirTriggersOnlyIfDimmerIsOff { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.lux_disables_pir)]
      public bool? LuxDisablesPir { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.lux_state_linked_to_output)]
      public bool? LuxStateLinkedToOutput { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.energy_save_delay)]
      public int? EnergySaveDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.energy_save_action)]
      public int? EnergySaveAction { get; set; }

      /// <summary>
      /// ResetDelay and DisableGroupDelay are independent int? values, and setting one has no
      /// effect on the other.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.reset_delay)]
      public int? ResetDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.disable_group_delay)]
      public int? DisableGroupDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.group)]
      public int? Group { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.only_movement_action)]
      public bool? OnlyMovementAction { get; set; }

      /// <summary>
      /// Stored as an int?, so a fractional offset cannot be held here. A value such as 12.5 would
      /// have to be rounded by the caller before assignment.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.ram_percentage_offset)]
      public int? RamPercentageOffset { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.motor)]
      public int? Motor { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.motion_detection_delay)]
      public int? MotionDetectorDelay { get; set; }

      /// <summary>
      /// A nested section held by reference. The constructor does not create it, so it stays null
      /// until assigned, and code reading its members must check for null first.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.feedback_signal)]
      public FCDimmerFeedbackFunction FeedbackSignalDimmer { get; set; }

      /// <summary>
      /// A string, so null and an empty text are separate states. Nothing here checks its content.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.measure_unit)]
      public string MeasureUnit { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.fw_rev_4)]
      public bool? FwRev4 { get; set; }

      /// <summary>
      /// Filled by add(FCDimmerConnectedModule). Because the element type is the base class, the
      /// setter also accepts a list holding any other FCSerializableBase items, and assigning null
      /// makes that overload throw NullReferenceException on its next call.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.connected_modules)]
      public List<FCSerializableBase> DimmerConnectedModule { get; set; }


      /// <summary>
      /// Filled by add(FCConnectedDimmerFunction), which skips duplicates. It starts null, unlike
      /// the neighbouring list, so callers reading Count or iterating it must handle null.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.connected_dimmers)]
      public List<FCSerializableBase> ConnectedDimmerFunctions { get; set; }

      /// <summary>
      /// EnergySaveTimer and NearPresence share the type FCDimmerTimer but are separate references
      /// under separate tags. Assigning one object to both makes the two properties point at the
      /// same instance.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.energy_save_timer)]
      public FCDimmerTimer EnergySaveTimer { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.near_presence)]
      public FCDimmerTimer NearPresence { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.factory_scenes)]
      public FCSceneDimmer FactoryScene { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.color_scenes)]
      public FCColorDimmer ColorScene { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.room_presence_actions)]
      public FCPirOnOffOptionsDimmerDali PirOnOffOptionsDimmerDali { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.color_tables)]
      public FCColorTableLightDali ColorTableLightDali { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.option_set_scenes)]
      public FCOptionSetDimmer OptionSetScene { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.energy_save_actions)]
      public FCDimmerDaliEnergySave OptionEnergySave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cal_table_reference)]
      public FCLuxRef LuxReferenceScenes { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cal_table_measured)]
      public FCLuxCalibratedScene LuxOffsetScene { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cal_table_percentage)]
      public FCRefPercentage LuxReferencePercentage { get; set; }

      /// <summary>
      /// Each of these nested sections has its own type and tag, and all start null. Setting one
      /// does not create or change any other.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.pir_on)]
      public FCPirOnOffOptionsDimmer FCPirOn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.master_module)]
      public int? MasterModule { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.dimmer_sequence_number)]
      public int? DimmerSequenceNumber { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.dimmer_allow_scene_change)]
      public bool? DimmerAllowSceneChange { get; set; }

      /// <summary>
      /// Uses the nullable value type FunctionConfigurationTagsContent, as Type, SafePosition,
      /// TriggerType, ComparatorType, Modality and others below do. Null means no choice was made.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.reference_dimmer_type)]
      public FunctionConfigurationTagsContent? ReferenceDimmerType { get; set; }

      /// <summary>
      /// ConnectedModule is a single int?, separate from the DimmerConnectedModule list above.
      /// Adding to that list does not set this value, and setting this value does not add to the
      /// list.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.connected_module)]
      public int? ConnectedModule { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.log_enabled)]
      public int? DisableDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.log_enabled)]
      public bool? IsLogEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.safe_position)]
      public FunctionConfigurationTagsContent? SafePosition { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.enable_tilt_command)]
      public bool? EnableTiltCommand { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.enable_full_down)]
      public bool? EnableFullDown { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.enable_full_tilt)]
      public bool? EnableFullTilt { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.enable_full_down_command)]
      public bool? EnableFullDownCommand { get; set; }

      /// <summary>
      /// double? allows fractional durations, so 1.5 is stored as 1.5 rather than truncated.
      /// MotorTiltSecs below works the same way.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.motor_movement_secs)]
      public double? MotorMovemetSecs { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.motor_tilt_secs)]
      public double? MotorTiltSecs { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.initial_temperature)]
      public double? InitialTemperature { get; set; }

      /// <summary>
      /// No relation to InitialTemperature is enforced. Either can be set without the other, and
      /// FinalTemperature may be lower than InitialTemperature.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.final_temperature)]
      public double? FinalTemperature { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.advance_time)]
      public int? AdvanceTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.long_time)]
      public int? LongTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.timer_delay)]
      public int? TimerDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.fail_temperature_value)]
      public double? FailTemperatureValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.type)]
      public FunctionConfigurationTagsContent? Type { get; set; }

      /// <summary>
      /// DelayOn and DelayOff are independent int? values. Setting 0 gives HasValue true, which
      /// differs from leaving the value null.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.delay_on)]
      public int? DelayOn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.delay_off)]
      public int? DelayOff { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.trigger_type)]
      public FunctionConfigurationTagsContent? TriggerType { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.interval_len)]
      public int? IntervalLen { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.start_state_on)]
      public int? StartStateOn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.activation_time)]
      public int? ActivationTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.time_on)]
      public int? TimeOn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.time_off)]
      public int? TimeOff { get; set; }

      /// <summary>
      /// BeginValue, OutputValue, EndValue and ThroughValue are four unrelated int? slots. No
      /// ordering between them is checked here.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.begin_value)]
      public int? BeginValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.output_value)]
      public int? OutputValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.end_value)]
      public int? EndValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.through_value)]
      public int? ThroughValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.comparator_type)]
      public FunctionConfigurationTagsContent? ComparatorType { get; set; }

      /// <summary>
      /// Threshold is a single double?, while ThresholdHigh and ThresholdLow below form a separate
      /// pair. Storing 10 as low and 5 as high is accepted, because nothing here compares them.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.threshold)]
      public double? Threshold { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.threshold_high)]
      public double? ThresholdHigh { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.threshold_low)]
      public double? ThresholdLow { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.is_default_activity)]
      public int? IsDefaultActivity { get; set; }

      /// <summary>
      /// Hysteresis has two forms, an absolute double? here and a whole-number percentage in
      /// HysteresisPercentage. Both may be set at once, and neither is derived from the other.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.hysteresis_value)]
      public double? HysteresisValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.hysteresis_percentage)]
      public int? HysteresisPercentage { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.interval_id)]
      public int? IntervalId { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.force_events)]
      public bool? ForceEvents { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.include_interval_ends)]
      public bool? IncludeIntervalEnds { get; set; }

      /// <summary>
      /// ActiveValue and InactiveValue are plain double? values that are not checked against each
      /// other, so they may even be equal.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.active_value)]
      public double? ActiveValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.inactive_value)]
      public double? InactiveValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.internally_linked)]
      public bool? InternallyLinked { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.num_repetitions)]
      public int? NumRepetitions { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.smart_link_enabled)]
      public bool? SmartLinkEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.repetition_delay)]
      public int? RepetitionDelay { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.arming_time)]
      public int? ArmingTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.disarming_time)]
      public int? DisarmingTime { get; set; }

      /// <summary>
      /// Filled by add(FCOscillationType), which appends without a duplicate check, so adding the
      /// same instance twice leaves two entries.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.oscillation_types)]
      public List<FCSerializableBase> OscillatorType { get; set; }

      /// <summary>
      /// Filled by add(FCSoftStopTimer), and RampStartTime below is filled by
      /// add(FCSoftStartTimer). The declared argument type, not the list name, decides which list
      /// receives an item.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.ramp_stop_times)]
      public List<FCSerializableBase> RampStopTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.ramp_start_times)]
      public List<FCSerializableBase> RampStartTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.modality)]
      public FunctionConfigurationTagsContent? Modality { get; set; }

      /// <summary>
      /// ThresholdList, ThresholdEnableList and OffsetList are three independent lists fed by
      /// separate overloads. Nothing keeps their lengths equal or their entries aligned by index.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.thresholds_list)]
      public List<FCSerializableBase> ThresholdList { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.thresholds_enable_list)]
      public List<FCSerializableBase> ThresholdEnableList { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.offset_list)]
      public List<FCSerializableBase> OffsetList { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.oscillator_params)]
      public List<FCSerializableBase> OscillatorParams { get; set; }

      /// <summary>
      /// Filled by add(FCAnalogStaticOutput). The property name starts with FC, unlike the other
      /// list properties, but it behaves the same way.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.analog_static_output)]
      public List<FCSerializableBase> FCAnalogStaticOutputs { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.use_shared_setpoints)]
      public bool? UseSharedSetpoing { get; set; }

      /// <summary>
      /// Typed as the base class FCSerializableBase, so any derived object can be assigned.
      /// ThresholdsHeat and ThresholdsCool start null, since the constructor does not set them.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.thresholds_heat)]
      public FCSerializableBase ThresholdsHeat { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.thresholds_cool)]
      public FCSerializableBase ThresholdsCool { get; set; }

      /// <summary>
      /// The four range bounds for cooling and heating are independent double? values. A minimum
      /// larger than its maximum, such as 30 and 18, is stored unchanged.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.cool_min_range)]
      public double? CoolMinRange { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_max_range)]
      public double? CoolMaxRange { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_min_range)]
      public double? HeatMinRange { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_max_range)]
      public double? HeatMaxRange { get; set; }

      /// <summary>
      /// PidPValue, PidIValue and PidDValue are int?, while PidKp, PidKi and PidKd further down are
      /// double? under their own tags. The two sets are separate properties, and nothing here
      /// copies values between them.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.pid_p_value)]
      public int? PidPValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_i_value)]
      public int? PidIValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_d_value)]
      public int? PidDValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_bandwidth_value)]
      public double? PidBandWidthValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.auto_escape_enabled)]
      public bool? EnableAutoEscape { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.auto_escape_always_enabled)]
      public bool? AutoescapeAlwaysEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.algorithm)]
      public FunctionConfigurationTagsContent? Algorithm { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.force_active)]
      public bool? ForceActive { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.temporary_mode_enabled)]
      public bool? TemporaryModeEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heating_setpoint_linked)]
      public bool? HeatingSetPointLinked { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cooling_setpoint_linked)]
      public bool? CoolingSetPointLinked { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.show)]
      public FunctionConfigurationTagsContent? Show { get; set; }

      /// <summary>
      /// MinRange and MaxRange are separate from the heat and cool ranges above, and no bound check
      /// ties them together.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.min_range)]
      public double? MinRange { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_range)]
      public double? MaxRange { get; set; }

      /// <summary>
      /// OffsetValue and OutputOffsetValue are stored under different tags and are not combined
      /// here. Any arithmetic with them happens outside this class.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.offset_value)]
      public double? OffsetValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.post_lin_offset_value)]
      public double? OutputOffsetValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.show_tsystem)]
      public bool? ShowTSystem { get; set; }

      /// <summary>
      /// Unlike most values, this one is a string, so it can hold text that is not a number.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.invalid_state_value)]
      public string InvalidStateValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.hide_icons)]
      public bool? HideIcons { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_setpoint)]
      public double? PidSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_band)]
      public double? Band { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_offset_in)]
      public double? PidOffsetIn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_sampling_time)]
      public double? PidSamplingTime { get; set; }

      /// <summary>
      /// The PID gains are double?, so a gain such as 0.25 keeps its fraction. PidMaxIntegralTerm
      /// is one more independent double? with no link to the gains.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.pid_kp)]
      public double? PidKp { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_ki)]
      public double? PidKi { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_kd)]
      public double? PidKd { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.pid_max_integral_term)]
      public double? PidMaxIntegralTerm { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.working_mode)]
      public FunctionConfigurationTagsContent? WorkinMode { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.filter)]
      public List<FCSerializableBase> Filter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.feedback_threshold)]
      public double? FeedbackThreshold { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.dmd_interval_time)]
      public double? DmdIntervalTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.roll_over_enabled)]
      public bool? RolloverEnable { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.only_positive_differences)]
      public bool? OnlyPositiveDifferences { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.default_value)]
      public double? DefaultValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.restore_enable)]
      public bool? EnableRestore { get; set; }

      /// <summary>
      /// MinValue and MaxValue are not compared here. DefaultValue above is not clamped into them,
      /// so a default of 120 with a max of 100 is stored as given.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.min_value)]
      public double? MinValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_value)]
      public double? MaxValue { get; set; }

      /// <summary>
      /// The small, large and huge change values are independent double? values. No ascending order
      /// among them is enforced.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.small_change_value)]
      public double? SmallChangeValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.large_change_value)]
      public double? LargeChangeValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.huge_change_value)]
      public double? HugeChangeValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_lux_value)]
      public int? MaxLuxValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.invalid_percentage_value)]
      public int? InvalidPercentageValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.start_from_max_value)]
      public bool? StartFromMaxValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.start_on_level)]
      public int? StartOnLevel { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.start_from_percentage)]
      public bool? StartFromPercentage { get; set; }

      /// <summary>
      /// The slave and master zone references are double?, while MasterHighRef and MasterLowRef
      /// below are int?. Whole-number master references sit beside fractional slave references.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.slave_zone_1_reference)]
      public double? RefZone1 { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave_zone_2_reference)]
      public double? RefZone2 { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.master_zone_max_level)]
      public double? MaxRef { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.master_high_ref)]
      public int? MasterHighRef { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.master_low_ref)]
      public int? MasterLowRef { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave1_low_ref)]
      public double? Slave1LowRef { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave2_low_ref)]
      public double? Slave2LowRef { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.master_zone_reference)]
      public double? RefPercMaster { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.constant_up_time)]
      public int? ConstantUpTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.constant_down_time)]
      public int? ConstantDownTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.lux_virtual_off_setpoint)]
      public int? LuxVirtualOffSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.lux_virtual_off_hysteresis)]
      public int? LuxVirtualOffHysteresis { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.lux_virtual_off_cloud_filter)]
      public int? LuxVirtualOffCloudFilter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.near_presence_action)]
      public int? NearPresenceAction { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.near_presence_color)]
      public int? NearPresenceColor { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.manual_mode_timeout)]
      public int? ManualModeTimeout { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.manual_color_mode_timeout)]
      public int? ManualColorModeTimeout { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.disable_manual_when_off)]
      public bool? DisableManualWhenOff { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.manual_adjustment_step)]
      public double? ManualAdjustmentStep { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.manual_adjustment_time)]
      public double? ManualAdjustmentTime { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.daylight_k)]
      public double? DayLightK { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.automation_lux_actions)]
      public FCAutomationLuxActions AutomationLuxActions { get; set; }
      
      [SerializationTagAttribute(FunctionConfigurationTags.sequence_a_actions)]
      public FCSequenceAActions SequenceAActions { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.sequence_b_actions)]
      public FCSequenceBActions SequenceBActions { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.corridor_light_level)]
      public int? CorridorLightLevel { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.corridor_light_colour)]
      public int? CorridorLightColour { get; set; }

      /// <summary>
      /// Each calendar activity slot has its own type and tag. All four start null and are assigned
      /// one by one.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.calendar_automation_activity_1)]
      public FCCalendarAutomationActivity1 CalendarAutomationActivity1 { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.calendar_automation_activity_2)]
      public FCCalendarAutomationActivity2 CalendarAutomationActivity2 { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.calendar_automation_activity_3)]
      public FCCalendarAutomationActivity3 CalendarAutomationActivity3 { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.calendar_automation_activity_4)]
      public FCCalendarAutomationActivity4 CalendarAutomationActivity4 { get; set; }

      /// <summary>
      /// Filled by add(FCAnaloguePidProperties). SlaveZones below is filled by
      /// add(FCSlaveZoneConstant), and neither overload checks for duplicates.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.analogue_pid_properties)]
      public List<FCSerializableBase> AnaloguePidProperties { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave_zones)]
      public List<FCSerializableBase> SlaveZones { get; set; }

      /// <summary>
      /// The master, slave1 and slave2 module sections are single references, unlike the SlaveZones
      /// list above. They start null.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.master_modules)]
      public FCMasterModules MasterModules { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave1_modules)]
      public FCSlave1Modules Slave1Modules { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.slave2_modules)]
      public FCSlave2Modules Slave2Modules { get; set; }

      /// <summary>
      /// Filled by add(FCFxList). CurvePoints below is filled by add(FCPoint), and both append in
      /// call order, so points keep the order in which they were added.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.fx_list)]
      public List<FCSerializableBase> FxList { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.curve_points)]
      public List<FCSerializableBase> CurvePoints { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.motor_module_section)]
      public List<FCSerializableBase> MotorModuleSection { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.is_doepke)]
      public bool? IsDoepke { get; set; }

      /// <summary>
      /// The add overloads are chosen at compile time by the argument's declared type, so an
      /// argument typed only as FCSerializableBase matches none of them. This overload appends
      /// without a duplicate check, and a typed null argument is appended as a null entry, because
      /// List&lt;T&gt;.Add accepts null for reference types.
      /// </summary>
      public void add(FCFxList fxId)
      {
         FxList.Add((FCSerializableBase) fxId);
      }

      /// <summary>
      /// Appends to SlaveZones with no duplicate check, so two calls with the same instance give
      /// two entries.
      /// </summary>
      public void add(FCSlaveZoneConstant slaveZoneConstant)
      {
         SlaveZones.Add(slaveZoneConstant);
      }

      public void add(FCAnaloguePidProperties analoguePidProperties)
      {
         AnaloguePidProperties.Add(analoguePidProperties);
      }

      /// <summary>
      /// Appends to CurvePoints at the end, so the list order is the call order.
      /// </summary>
      public void add(FCPoint curvePoint)
      {
         CurvePoints.Add(curvePoint);
      }

      /// <summary>
      /// Appends to RampStopTime, so a soft stop timer lands in the ramp stop list.
      /// </summary>
      public void add(FCSoftStopTimer softStopTime)
      {
         RampStopTime.Add(softStopTime);
      }

      /// <summary>
      /// Appends to RampStartTime. Like each list overload, this throws NullReferenceException if a
      /// caller has set RampStartTime to null.
      /// </summary>
      public void add(FCSoftStartTimer softStartTime)
      {
         RampStartTime.Add((FCSerializableBase) softStartTime);
      }

      public void add(FCOscillationType oscType)
      {
         OscillatorType.Add((FCSerializableBase)oscType);
      }

      /// <summary>
      /// Appends to ThresholdList, separate from the enable and offset lists below, which are fed
      /// by their own overloads.
      /// </summary>
      public void add(FCThresholdList  thresholdList)
      {
         ThresholdList.Add((FCSerializableBase) thresholdList);
      }

      public void add(FCThresoldEnableList thresholdEnableList)
      {
         ThresholdEnableList.Add((FCSerializableBase) thresholdEnableList);
      }

      public void add(FCOffsetList offsetList)
      {
         OffsetList.Add((FCSerializableBase) offsetList);
      }

      public void add(FCOscillatorParams oscillatorParams)
      {
         OscillatorParams.Add((FCSerializableBase) oscillatorParams);
      }

      public void add(FCAnalogStaticOutput fcAnalogStaticOutput)
      {
         FCAnalogStaticOutputs.Add((FCSerializableBase) fcAnalogStaticOutput);
      }

      /// <summary>
      /// Appends to DimmerConnectedModule with no duplicate check, unlike the
      /// ConnectedDimmerFunctions overload that follows.
      /// </summary>
      public void add(FCDimmerConnectedModule moduleID)
      {
         DimmerConnectedModule.Add((FCSerializableBase) moduleID);
      }

      /// <summary>
      /// Adds a connected dimmer function once. Contains is called on ConnectedDimmerFunctions
      /// directly, so a list must have been assigned first, because the constructor leaves it null.
      /// </summary>
      public void add(FCConnectedDimmerFunction idfx)
      {
         // Contains compares through the item's Equals, so whether two distinct objects count as
         // duplicates depends on that type's equality. With plain reference equality, only the
         // same instance is skipped.
         if (ConnectedDimmerFunctions.Contains(idfx)){return;}
         ConnectedDimmerFunctions.Add((FCSerializableBase)idfx);
      }

      /// <summary>
      /// Adds an EEPROM table only if an equal one is not already present, so repeated calls with
      /// the same table leave a single entry.
      /// </summary>
      public void add(FCEepromTable table)
      {
         if (EepromTables.Contains(table)) return;
         EepromTables.Add(table);
      }

      /// <summary>
      /// The same duplicate rule applies to MotorModuleSection. A second call with an equal section
      /// returns early and leaves the list unchanged.
      /// </summary>
      public void add(FCMotorModuleSection mms)
      {
         if (MotorModuleSection.Contains(mms)) return;
         MotorModuleSection.Add(mms);
      }

      [SerializationTagAttribute(FunctionConfigurationTags.error_state)]
      public double? ErrorState { get; set; }

      /// <summary>
      /// ExternalRangeMin and ExternalRangeMax are stored as given, and no check keeps min below
      /// max.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.external_range_min)]
      public double? ExternalRangeMin { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.external_range_max)]
      public double? ExternalRangeMax { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.analog_twin_function)]
      public bool? AnalogTwinFunction { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.num_outputs_to_activate)]
      public int? NumOutputsToActivate { get; set; }

      /// <summary>
      /// Stored as a string under the disabled_state tag. The property name and the tag name
      /// differ, so look up this setting by the tag.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.disabled_state)]
      public string DefaultOutputStatus { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.num_outputs_if_error)]
      public int? NumOutputsIfError { get; set; }


      /// <summary>
      /// The input range and the recalculated output range below are two independent min and max
      /// pairs. Any mapping from one to the other is done outside this class.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.input_range_min)]
      public double? InputRangeMin { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.input_range_max)]
      public double? InputRangeMax { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.work_hour_settings)]
      public FunctionConfigurationTagsContent? WorkHourSettings { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.work_hour_limit)]
      public double? WorkHourLimit { get; set; }


      [SerializationTagAttribute(FunctionConfigurationTags.recalc_range_min)]
      public double? RecalcOutputRangeMin { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.recalc_range_max)]
      public double? RecalcOutputRangeMax { get; set; }

      /// <summary>
      /// AutosceneOn and AutosceneOff hold strings, separate from the EnableAutoscene flag. Setting
      /// the flag to false does not clear them.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.autoscene_on)]
      public string AutosceneOn { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.autoscene_off)]
      public string AutosceneOff { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.enable_autoscene)]
      public bool? EnableAutoscene { get; set; }

      /// <summary>
      /// Filled by add(FCEepromTable), which skips a table already in the list. The constructor
      /// starts it empty.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.eeprom_tables)]
      public List<FCSerializableBase> EepromTables { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.temdis_section)]
      public FCTemdisSection TemdisSection { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.safe_enabled)]
      public bool ?SafeEnabled { get; set; }

      /// <summary>
      /// An int? with no range check, so values outside 0 to 100 are accepted as given.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.safe_on_percentage)]
      public int? SafeOnPercentage { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.floor_min_value)]
      public double? FloorMinValue { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.floor_max_value)]
      public double? FloorMaxValue { get; set; }

      /// <summary>
      /// Each heat and cool group has a minimum, a maximum and a setpoint. Nothing keeps the
      /// setpoint inside its bounds, so a min of 16, a max of 28 and a setpoint of 35 are all
      /// stored unchanged.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.heat_min_setpoint)]
      public double? HeatMinSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_max_setpoint)]
      public double? HeatMaxSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_setpoint)]
      public double? HeatSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_min_setpoint)]
      public double? CoolMinSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_max_setpoint)]
      public double? CoolMaxSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_setpoint)]
      public double? CoolSetpoint { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.antifreeze_enabled)]
      public bool? AntifreezeEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.antifreeze_value)]
      public double? AntifreezeValue { get; set; }

      /// <summary>
      /// The energy-saving setpoint triples follow the same layout as the setpoints above and are
      /// just as unchecked.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.heat_min_ensave)]
      public double? HeatMinEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_max_ensave)]
      public double? HeatMaxEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.heat_ensave)]
      public double? HeatEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_min_ensave)]
      public double? CoolMinEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_max_ensave)]
      public double? CoolMaxEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.cool_ensave)]
      public double? CoolEnSave { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.dpo_type)]
      public FunctionConfigurationTagsContent? DpoType { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.dpo_timeout)]
      public double? DpoTimeout { get; set; }

      /// <summary>
      /// The counter limits and overwrite values are long?, so they can exceed int.MaxValue, which
      /// is 2,147,483,647. For example, 3,000,000,000 fits here but would not fit an int?.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.max_entry_counter)]
      public long? MaxEntryCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_entry_exit_counter)]
      public long? MaxEntryExitCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_exit_counter)]
      public long? MaxExitCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.overwrite_entry_counter)]
      public long? OverwriteEntryCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.overwrite_entry_exit_counter)]
      public long? OverwriteEntryExitCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.overwrite_exit_counter)]
      public long? OverwriteExitCounter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.people_filter)]
      public bool? PeopleFilter { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.anti_tailgating)]
      public bool? AntiTailgating { get; set; }

      /// <summary>
      /// TotalAvailableBays, MaxCarsInTransit and MaxOverTotalAvailable are independent int?
      /// values. No sum or limit among them is computed here.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.total_available_bays)]
      public int? TotalAvailableBays { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_car_in_transit)]
      public int? MaxCarsInTransit { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.max_over_total_available)]
      public int? MaxOverTotalAvailable { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.predown_limit)]
      public int? PreDownLimit { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.predown_timeout)]
      public int? PreDownTimeout { get; set; }

      /// <summary>
      /// A double?, so a multiplier such as 0.1 keeps its fraction. Null means no multiplier was
      /// set, which differs from a multiplier of 0.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.multiplier)]
      public double? Multiplier { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.refresh_timeout)]
      public int? RefreshTimeout { get; set; }

      /// <summary>
      /// Two independent enable flags. Turning one on does not change the other.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.is_color_temperature_control_enabled)]
      public bool? IsColorTemperatureControlEnabled { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.is_lux_control_enabled)]
      public bool? IsLuxControlEnable { get; set; }

      /// <summary>
      /// The master and slave timeouts are separate int? values with no range check.
      /// </summary>
      [SerializationTagAttribute(FunctionConfigurationTags.modbus_master_timeout)]
      public int? ModbusMasterTimeOut { get; set; }

      [SerializationTagAttribute(FunctionConfigurationTags.modbus_slave_timeout)]
      public int? ModbusSlaveTimeout { get; set; }
   }
}
