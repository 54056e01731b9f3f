/*
 * Holds the settings of one wind interval, shaped like the analog and temperature intervals but
 * with an extra pair of double-valued tilt bounds. Unlike those classes, its high and low
 * thresholds and its hysteresis value are integers. Nested intervals go into WindIntervals through
 * Add.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.wind_interval)]
    internal class FCWindInterval : FCSerializableBase
    {

        [SerializationTag(FunctionConfigurationTags.array_index)]
        public int? ArrayIndex { get; set; }

        [SerializationTag(FunctionConfigurationTags.begin_value)]
        public int? BeginValue { get; set; }

        /// <summary>
        /// Shares the begin_value tag with BeginValue but holds the bound as a double.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.begin_value)]
        public double? BeginTiltValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.output_value)]
        public int? OutputValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.end_value)]
        public int? EndValue { get; set; }

        /// <summary>
        /// Likewise shares end_value with EndValue, holding it as a double.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.end_value)]
        public double? EndTiltValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.through_value)]
        public int? ThroughValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.comparator_type)]
        public FunctionConfigurationTagsContent? ComparatorType { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold)]
        public double? Threshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_on)]
        public int? OnDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_off)]
        public int? OffDelay { get; set; }

        /// <summary>
        /// ThresholdHigh, ThresholdLow and HysteresisValue are ints here, so fractional values
        /// cannot be stored, in contrast to FCTempInterval.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.threshold_high)]
        public int? ThresholdHigh { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold_low)]
        public int? ThresholdLow { get; set; }

        [SerializationTag(FunctionConfigurationTags.is_default_activity)]
        public bool? IsDefaultActivity { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_value)]
        public int? HysteresisValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_percentage)]
        public int? HysteresisPercentage { get; set; }

        [SerializationTag(FunctionConfigurationTags.interval_id)]
        public int? IntervalId { get; set; }

        [SerializationTag(FunctionConfigurationTags.force_events)]
        public bool? ForceEvents { get; set; }

        [SerializationTag(FunctionConfigurationTags.system_name)]
        public String SystemName { get; set; }

        /// <summary>
        /// Uses a base-class element type, filled by Add with FCWindInterval instances.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.wind_intervals)]
        public List<FCSerializableBase> WindIntervals { get; set; }

        /// <summary>
        /// Appends to the list in WindIntervals. This class never creates that list, so it must be
        /// assigned before the first call.
        /// </summary>
        public void Add(FCWindInterval interval)
        {
            WindIntervals.Add(interval);
        }
    }
}
