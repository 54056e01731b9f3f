/*
 * Holds the settings of an input or output property as one class derived from FCProperty, with
 * each value bound to a function configuration tag through its SerializationTag attribute. Nearly
 * every value is nullable, so any of them can stay unset. IsInternallyLinked is the exception: it
 * is a plain bool. The constructor creates Filter so that it holds a list from the start.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    class FCPropertyInputOutput : FCProperty
    {
        public FCPropertyInputOutput() : base()
        {
            // Filter starts as an empty list rather than null, so entries can be added right after
            // construction; the public setter can still replace it or set it to null.
            Filter = new List<FCSerializableBase>();
        }


        [SerializationTag(FunctionConfigurationTags.auto_refresh_interval)]
        public int? AutoRefreshInterval { get; set; }

        [SerializationTag(FunctionConfigurationTags.input_type)]
        public string InputType { get; set; }

        [SerializationTag(FunctionConfigurationTags.connected_module)]
        public int? ConnectedModule { get; set; }

        [SerializationTag(FunctionConfigurationTags.long_pulse_timeout)]
        public double? LongPulseTimeout { get; set; }

        [SerializationTag(FunctionConfigurationTags.very_long_pulse_timeout)]
        public double? VeryLongPulseTimeout { get; set; }

        [SerializationTag(FunctionConfigurationTags.min_value)]
        public double? MinValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.max_value)]
        public double? MaxValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.multiplier)]
        public double? Multiplier { get; set; }

        [SerializationTag(FunctionConfigurationTags.offset)]
        public double? Offset { get; set; }

        [SerializationTag(FunctionConfigurationTags.measure_unit)]
        public string MeasureUnit { get; set; }

        [SerializationTag(FunctionConfigurationTags.unit_exponent)]
        public int? UnitEsponent { get; set; }

        [SerializationTag(FunctionConfigurationTags.invalid_value)]
        public string InvalidValue { get; set; }

        /// <summary>
        /// A plain bool, unlike its nullable neighbours, so it always carries a value, false unless
        /// set.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.internally_linked)]
        public bool IsInternallyLinked { get; set; }

        [SerializationTag(FunctionConfigurationTags.group)]
        public int? Group { get; set; }

        [SerializationTag(FunctionConfigurationTags.apply_scale)]
        public bool? ApplyScale { get; set; }

        [SerializationTag(FunctionConfigurationTags.external_range_min)]
        public double? ExternalRangeMin { get; set; }

        [SerializationTag(FunctionConfigurationTags.external_range_max)]
        public double? ExternalRangeMax { get; set; }

        [SerializationTag(FunctionConfigurationTags.channel)]
        public int? Channel { get; set; }

        [SerializationTag(FunctionConfigurationTags.priority)]
        public SchedulerPriority? Priority { get; set; }

        /// <summary>
        /// Uses the same content enum as ObjectFamily in FCUniqueBase, so an action is written as
        /// one of that enum's members.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.invalid_state_action)]
        public FunctionConfigurationTagsContent? InvalidStateAction { get; set; }

        /// <summary>
        /// Typed on the FCSerializableBase base, so the list can hold any configuration item
        /// derived from it, mixed freely.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.filter)]
        public List<FCSerializableBase> Filter { get; set; }

    }
}
