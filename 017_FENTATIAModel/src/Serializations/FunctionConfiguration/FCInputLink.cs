/*
 * Holds the settings of one input link of a function configuration as a flat set of optional
 * properties, each tied by a SerializationTag attribute to a tag in FunctionConfigurationTags. The
 * class has no logic of its own, and its identifier goes through the constructor to FCUniqueBase.
 * Value-type properties are nullable, so a setting that was never set stays null and can be told
 * apart from a real 0, false or enum value.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
  /// <summary>
  /// The class carries its own input_link tag in addition to the tag that each of its properties
  /// carries.
  /// </summary>
  [SerializationTag(FunctionConfigurationTags.input_link)]
  internal class FCInputLink : FCUniqueBase
  {
    /// <summary>
    /// Only the id is needed to construct a link. Because no property has an initializer, every
    /// other property starts as null until it is assigned.
    /// </summary>
    public FCInputLink(int id) : base(id)
    {
    }
    /// <summary>
    /// The settings typed FunctionConfigurationTagsContent all share that one type, and nothing in
    /// this class limits which of its values each property may hold.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.input_type)]
    public FunctionConfigurationTagsContent? InputType { get; set; }
    [SerializationTag(FunctionConfigurationTags.disable_action)]
    public FunctionConfigurationTagsContent? DisableAction { get; set; }
    [SerializationTag(FunctionConfigurationTags.sequence_action)]
    public FunctionConfigurationTagsContent? SequenceAction { get; set; }
    [SerializationTag(FunctionConfigurationTags.action)]
    public FunctionConfigurationTagsContent? Action { get; set; }
    [SerializationTag(FunctionConfigurationTags.trigger)]
    public FunctionConfigurationTagsContent? Trigger { get; set; }
    [SerializationTag(FunctionConfigurationTags.working_mode)]
    public FunctionConfigurationTagsContent? WorkingMode { get; set; }
    /// <summary>
    /// HigherHighest and LowerLowest are independent values, and nothing in this class relates one
    /// to the other.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.higher_highest)]
    public double? HigherHighest { get; set; }
    [SerializationTag(FunctionConfigurationTags.lower_lowest)]
    public double? LowerLowest { get; set; }
    [SerializationTag(FunctionConfigurationTags.array_index)]
    public int? ArrayIndex { get; set; }
    [SerializationTag(FunctionConfigurationTags.interface_index)]
    public int? InterfaceIndex { get; set; }
    [SerializationTag(FunctionConfigurationTags.inverted)]
    public bool? Inverted { get; set; }
    /// <summary>
    /// InputName is a plain string, as InputCommand is, rather than a nullable value type, but it
    /// is also null when unset.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.input_name)]
    public string InputName { get; set; }

    /// <summary>
    /// Output-side settings such as OutputType, OutputEvent and OutputNumber are held on this same
    /// input link object.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.output_type)]
    public FunctionConfigurationTagsContent? OutputType { get; set; }
    [SerializationTag(FunctionConfigurationTags.inhibited)]
    public bool? Inhibited { get; set; }
    [SerializationTag(FunctionConfigurationTags.output_event)]
    public FunctionConfigurationTagsContent? OutputEvent { get; set; }
    [SerializationTag(FunctionConfigurationTags.input_command)]
    public string InputCommand { get; set; }
    [SerializationTag(FunctionConfigurationTags.step_percentage)]
    public int? StepPercentage { get; set; }
    /// <summary>
    /// DelayOff and DelayOn take any int with no range check, so zero or negative values are stored
    /// as given.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.delay_off)]
    public int? DelayOff { get; set; }
    [SerializationTag(FunctionConfigurationTags.delay_on)]
    public int? DelayOn { get; set; }
    [SerializationTag(FunctionConfigurationTags.output_number)]
    public int? OutputNumber { get; set; }
    [SerializationTag(FunctionConfigurationTags.force_activation_state)]
    public bool? ForceActivationState { get; set; }
    /// <summary>
    /// The activation and deactivation values are doubles, while the level, color and option fields
    /// below are ints.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.set_on_deactivation)]
    public double? SetOnDeactivation { get; set; }
    [SerializationTag(FunctionConfigurationTags.set_on_activation)]
    public double? SetOnActivation { get; set; }
    [SerializationTag(FunctionConfigurationTags.trigger_energy_save)]
    public FunctionConfigurationTagsContent? TriggerEnergySave { get; set; }
    [SerializationTag(FunctionConfigurationTags.value)]
    public double? Value { get; set; }
    [SerializationTag(FunctionConfigurationTags.frame_id)]
    public int? FrameId { get; set; }
    [SerializationTag(FunctionConfigurationTags.instrument_id)]
    public int? InstrumentId { get; set; }
    [SerializationTag(FunctionConfigurationTags.reset_action_forced)]
    public bool? ResetActionForced { get; set; }
    [SerializationTag(FunctionConfigurationTags.reset_action)]
    public FunctionConfigurationTagsContent? ResetAction { get; set; }
    [SerializationTag(FunctionConfigurationTags.work_hour_counter)]
    public int? WorkHourCounter { get; set; }
    [SerializationTag(FunctionConfigurationTags.force_output_update)]
    public bool? ForceOutputUpdate { get; set; }
    [SerializationTag(FunctionConfigurationTags.multiplier)]
    public double? Multiplier { get; set; }
    [SerializationTag(FunctionConfigurationTags.connection_id)]
    public int? ConnectionId { get; set; }
    /// <summary>
    /// The Set, On and Off groups each repeat a level, color and option triple, making nine
    /// independent nullable ints, so any one group can be only partly filled.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.level_set)]
    public int? LevelSet { get; set; }
    [SerializationTag(FunctionConfigurationTags.color_set)]
    public int? ColorSet { get; set; }
    [SerializationTag(FunctionConfigurationTags.option_set)]
    public int? OptionSet { get; set; }
    [SerializationTag(FunctionConfigurationTags.level_on)]
    public int? LevelOn { get; set; }
    [SerializationTag(FunctionConfigurationTags.color_on)]
    public int? ColorOn { get; set; }
    [SerializationTag(FunctionConfigurationTags.option_on)]
    public int? OptionOn { get; set; }
    [SerializationTag(FunctionConfigurationTags.level_off)]
    public int? LevelOff { get; set; }
    [SerializationTag(FunctionConfigurationTags.color_off)]
    public int? ColorOff { get; set; }
    [SerializationTag(FunctionConfigurationTags.option_off)]
    public int? OptionOff { get; set; }
    /// <summary>
    /// AdjustmentScenario uses the shared FunctionConfigurationTagsContent type, while the two
    /// adjustment fields after it are ints.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.adjustment_scenario)]
    public FunctionConfigurationTagsContent? AdjustmentScenario { get; set; }
    [SerializationTag(FunctionConfigurationTags.adjustment_level_set)]
    public int? AdjustmentLevelSet { get; set; }
    /// <summary>
    /// The adjustment group has a level and a color but no option field, unlike the triples above.
    /// </summary>
    [SerializationTag(FunctionConfigurationTags.adjustment_color_set)]
    public int? AdjustmentColorSet { get; set; }
  }
}
