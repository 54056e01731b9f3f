/*
 * Holds the settings of one analog interval as a flat set of tagged, mostly nullable properties,
 * where null leaves a value unset. The class itself is tagged analog_interval, and each property
 * carries its own FunctionConfigurationTags entry. Through LuxIntervals and Add, one interval can
 * hold further FCSerializableBase children, so intervals can form a tree.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.analog_interval)]
    internal class FCAnalogInterval : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.array_index)]
        public int? ArrayIndex { get; set; }

        [SerializationTag(FunctionConfigurationTags.begin_value)]
        public int? BeginValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.output_value)]
        public int? OutputValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.end_value)]
        public int? EndValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.through_value)]
        public int? ThroughValue { get; set; }

        /// <summary>
        /// Typed as the FunctionConfigurationTagsContent enum, so only its members or null can be
        /// stored here.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.comparator_type)]
        public FunctionConfigurationTagsContent? ComparatorType { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold)]
        public double? Threshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_on)]
        public int? OnDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_off)]
        public int? OffDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold_high)]
        public double? ThresholdHigh { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold_low)]
        public double? ThresholdLow { get; set; }

        [SerializationTag(FunctionConfigurationTags.is_default_activity)]
        public bool? IsDefaultActivity { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_value)]
        public double? HysteresisValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_percentage)]
        public int? HysteresisPercentage { get; set; }

        [SerializationTag(FunctionConfigurationTags.interval_id)]
        public int? IntervalId { get; set; }

        [SerializationTag(FunctionConfigurationTags.system_name)]
        public String SystemName { get; set; }

        [SerializationTag(FunctionConfigurationTags.force_events)]
        public bool? ForceEvents { get; set; }

        /// <summary>
        /// Typed as a list of the base class, so it accepts any FCSerializableBase, though Add only
        /// passes in FCAnalogInterval instances.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.lux_intervals)]
        public List<FCSerializableBase> LuxIntervals { get; set; }

        /// <summary>
        /// Appends to the list already held in LuxIntervals. This class never creates that list, so
        /// it has to be assigned before the first call.
        /// </summary>
        public void Add(FCAnalogInterval interval)
        {
            LuxIntervals.Add(interval);
        }
    }
}
